/*
 * Keeps a current User and Company in static, process-wide, settable properties.
 */
using Galvavio.Data.Core.DAL;
using System.Data.OleDb;

namespace Galvavio.Data.Core
{
    public static class ApplicationData
    {
        public static User CurrentUser { get; set; }
        public static Company CurrentCompany { get; set; }
    }
}

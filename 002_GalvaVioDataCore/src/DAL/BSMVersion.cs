/*
 * Holds a single integer database version number with no other data or behaviour.
 */
namespace Galvavio.Data.Core.DAL
{
    public class BSMVersion
    {
        public int DBVersion { get; set; }
    }
}

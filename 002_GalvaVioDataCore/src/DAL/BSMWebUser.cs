/*
 * Holds one web login: login name, PIN, display name, account reference, Deleted flag, creation
 * time and CompanyID.
 */
using System;

namespace Galvavio.Data.Core.DAL
{
    public class BSMWebUser
    {
        public long ID { get; set; }
        public string Login { get; set; }
        /// <summary>
        /// PIN is a plain string property; the class applies no format or length rule.
        /// </summary>
        public string PIN { get; set; }
        public string Name { get; set; }
        public string AccountRef { get; set; }
        public bool Deleted { get; set; }
        public System.DateTime CreatedDate { get; set; }
        public string CompanyID { get; set; }
    }
}

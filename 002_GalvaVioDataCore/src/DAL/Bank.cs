/*
 * Entity row with an account reference and name, a Deleted flag, nullable created and modified
 * dates and a CompanyID, exposed through the context's Bank set.
 */
using System;

namespace Galvavio.Data.Core.DAL
{
    public class Bank
    {
        public long ID { get; set; }

        public string AccountRef { get; set; }

        public string AccountName { get; set; }

        public DateTime? CreatedDate { get; set; }

        public DateTime? ModifiedDate { get; set; }

        public bool Deleted { get; set; }

        public string CompanyID { get; set; }
    }
}

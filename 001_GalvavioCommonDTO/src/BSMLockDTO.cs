/*
 * Holds one lock record: its ID, company, lock type, order number, user and creation time, as
 * plain settable properties.
 */
using System;

namespace Galvavio.Common.DTO
{
    public class BSMLockDTO
    {
        public long ID { get; set; }
        public string CompanyID { get; set; }
        public int LockTypeID { get; set; }

        public int OrderNumber { get; set; }

        public int UserID { get; set; }

        public DateTime CreatedDate { get; set; }
    }
}

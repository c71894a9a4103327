using System;

namespace Galvavio.Common.DTO
{
    /// <summary>
    /// A supplier account, the columns of the Supplier entity.
    /// </summary>
    public class SupplierDTO : SupplierCompactDTO
    {
        public string Address1 { get; set; }
        public string Address2 { get; set; }
        public string Address3 { get; set; }
        public string Address4 { get; set; }
        public DateTime? CreatedDate { get; set; }
        public DateTime? ModifiedDate { get; set; }
        public bool Deleted { get; set; }
        public string CompanyID { get; set; }
    }
}

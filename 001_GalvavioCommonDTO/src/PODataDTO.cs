/*
 * Groups a project, its cost code, a supplier and a reference string as purchase-order data.
 */
namespace Galvavio.Common.DTO
{
    public class PODataDTO
    {
        public ProjectDTO Project { get; set; }
        public ProjectCostCodeDTO CostCode { get; set; }
        public SupplierDTO Supplier { get; set; }
        public string Reference { get; set; }
    }
}

namespace Galvavio.Common.DTO
{
    /// <summary>
    /// A project cost code chosen for a purchase order.
    /// </summary>
    public class ProjectCostCodeDTO
    {
        public long ID { get; set; }
        public long? CostCode { get; set; }
        public string Reference { get; set; }
        public string Description { get; set; }
    }
}

namespace Galvavio.Common.DTO
{
    /// <summary>
    /// A project chosen for a purchase order.
    /// </summary>
    public class ProjectDTO
    {
        public long ID { get; set; }
        public long ProjectID { get; set; }
        public string Reference { get; set; }
        public string Name { get; set; }
    }
}

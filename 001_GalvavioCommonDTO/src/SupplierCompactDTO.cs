namespace Galvavio.Common.DTO
{
    /// <summary>
    /// A supplier's key, account and name, for lists.
    /// </summary>
    public class SupplierCompactDTO
    {
        public long ID { get; set; }
        public string AccountRef { get; set; }
        public string Name { get; set; }
    }
}

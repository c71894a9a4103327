namespace Galvavio.Common.DTO
{
    /// <summary>
    /// A customer's key, account and name, for lists.
    /// </summary>
    public class CustomerCompactDTO
    {
        public long ID { get; set; }
        public string AccountRef { get; set; }
        public string Name { get; set; }
    }
}

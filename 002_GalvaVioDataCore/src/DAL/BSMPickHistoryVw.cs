/*
 * Carries one pick record extended with a user name and description; its order, item, stock,
 * quantity and user ID columns match BSMPick's types exactly.
 */
using System;

namespace Galvavio.Data.Core.DAL
{
    public class BSMPickHistoryVw
    {
        public long ID { get; set; }
        public long? UserID { get; set; }
        public int OrderNumber { get; set; }
        public short ItemNumber { get; set; }
        public string StockCode { get; set; }
        public double QtyPicked { get; set; }
        public string UserName { get; set; }
        public bool Despatched { get; set; }
        public string BatchReference { get; set; }
        public DateTime CreatedDate { get; set; }
        public string Description { get; set; }
    }
}

/*
 * Pairs an integer ID with a description and a code, with no logic.
 */
namespace Galvavio.Data.Core.DAL.Entites
{
    public class ScannerRegion
    {
        public int ID { get; set; }
        public string Description { get; set; }
        public string Code { get; set; }
    }
}

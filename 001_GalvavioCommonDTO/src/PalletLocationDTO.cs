/*
 * Pairs a warehouse bin with a warehouse pallet.
 */
namespace Galvavio.Common.DTO
{
    public class PalletLocationDTO
    {
        public WarehouseBinDTO WarsehouseBin { get; set; }
        public WarehousePalletDTO Pallet { get; set; }
    }
}

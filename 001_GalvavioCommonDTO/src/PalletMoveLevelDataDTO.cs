/*
 * Wraps the warehouse pallet passed to a pallet move level page.
 */
namespace Galvavio.Common.DTO
{
    public class PalletMoveLevelDataDTO
    {
        public WarehousePalletDTO Pallet { get; set; } 
    }
}

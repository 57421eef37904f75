namespace LorraDex.BlazorPlate.Models.InventoryModule;

public enum InventoryStatusEnum
{
    /// <summary>
    /// Stocked goods: the only status whose stock on hand is checked before a sale.
    /// </summary>
    Goods
}

namespace LorraDex.BlazorPlate.Models.InventoryModule;

public class Inventory
{
    public string Item { get; set; }
    public string Description { get; set; }
    /// <summary>
    /// The price without tax.
    /// </summary>
    public double SalesPrice { get; set; }
    public string ItemEan { get; set; }
    /// <summary>
    /// An InventoryStatusEnum value.
    /// </summary>
    public int Status { get; set; }
}

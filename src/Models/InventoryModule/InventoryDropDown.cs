/*
 * One entry in an item picker: the item and its description.
 */
namespace LorraDex.BlazorPlate.Models.InventoryModule;

public class InventoryDropDown
{
    public string Item { get; set; }
    public string Description { get; set; }
}

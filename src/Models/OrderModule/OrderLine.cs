/*
 * One line of an order: the item, the order number, the ordered quantity as a double, the price,
 * and a percent discount.
 */
namespace LorraDex.BlazorPlate.Models.OrderModule;

public class OrderLine
{
    public string Item { get; set; }
    public string OrderNo { get; set; }
    public double Ordered { get; set; }
    public double Price { get; set; }
    /// <summary>
    /// The discount in percent.
    /// </summary>
    public double Discount { get; set; }
}

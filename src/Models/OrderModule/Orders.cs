namespace LorraDex.BlazorPlate.Models.OrderModule;

public class Orders
{
    public int Id { get; set; }
    public string OrderNo { get; set; }
    /// <summary>
    /// The invoice (voucher) number; empty until the order is invoiced.
    /// </summary>
    public string Voucher { get; set; }
    public int Trail { get; set; }
    public string OrderCustomer { get; set; }
    public string Remarks { get; set; }
    public int OrderType { get; set; }
    public string YourRef { get; set; }
    public string RecvNo { get; set; }
}

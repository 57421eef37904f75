namespace LorraDex.BlazorPlate.Models.OrderModule;

/// <summary>
/// A POS sale: the basket to turn into an order, how it was paid and on which register.
/// PosOrderType holds an Enums.OrderType value, PaymentType an Enums.PaymentType value.
/// </summary>
public class CreateOrderModel
{
    public int BasketId { get; set; }
    public string UserId { get; set; }
    public int PosOrderType { get; set; }
    public Orders Orders { get; set; }
    public bool IsInvoice { get; set; }
    public int PaymentType { get; set; }
    public int RegisterId { get; set; }
    public short PosInvoiceOrderType { get; set; }
    public double CashAmount { get; set; }
    public double CardAmount { get; set; }
}

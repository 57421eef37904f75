/*
 * Explicit values 1 to 5; a zero default value matches no member.
 */
namespace LorraDex.BlazorPlate.Enums
{
    public enum PosInvoiceOrderType
    {
        PrintOrder = 1,
        EmailOrder = 2,
        CreateOrder = 3,
        CreateOffer = 4,
        Invoice = 5
    }
}

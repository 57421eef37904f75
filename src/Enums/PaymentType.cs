/*
 * Explicit values 1 to 5 with no zero member, so default(PaymentType) is unnamed.
 */
namespace LorraDex.BlazorPlate.Enums
{
    public enum PaymentType
    {
        Cash = 1,
        Card = 2,
        Invoice = 3,
        Split = 4,
        MobilePay = 5
    }
}

/*
 * The cash and card parts of one split payment, meant to add up to the basket total.
 */
namespace LorraDex.BlazorPlate.Models.SellaFen
{
    public class SplitPaymentModel
    {
        public double CashAmount { get; set; }
        public double CardAmount { get; set; }
    }
}

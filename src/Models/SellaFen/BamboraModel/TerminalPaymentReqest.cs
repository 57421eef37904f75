/*
 * Pairs a register id with a payment model created up front, never null by default.
 */
namespace LorraDex.BlazorPlate.Models.SellaFen.BamboraModel
{
    public class TerminalPaymentReqest
    {
        public int RegisterId { get; set; }
        public PaymentModel PaymentModel { get; set; } = new PaymentModel();
    }
}

/*
 * Declares a single terminal payment call taking a TerminalPaymentReqest and returning an untyped
 * object result.
 */
using System.Threading.Tasks;
using LorraDex.BlazorPlate.Models;
using LorraDex.BlazorPlate.Models.SellaFen.BamboraModel;

namespace LorraDex.BlazorPlate.Consumers.SellaFen.Bambora
{
    public interface IBamboraService
    {
        Task<ResponseModel<object>> TerminalPayment(TerminalPaymentReqest terminalPaymentReqest);
    }
}

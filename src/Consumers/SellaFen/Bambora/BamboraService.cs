/*
 * Starts a payment-terminal transaction by posting the request model as JSON to the Bambora path
 * through the injected HTTP service.
 */
using LorraDex.BlazorPlate.Contracts.Services;
using LorraDex.BlazorPlate.Models;
using LorraDex.BlazorPlate.Models.SellaFen.BamboraModel;

namespace LorraDex.BlazorPlate.Consumers.SellaFen.Bambora;
public class BamboraService : IBamboraService
{
    private readonly IHttpService _httpService;
    public BamboraService(IHttpService httpService)
    {
        _httpService = httpService;
    }

    /// <summary>
    /// The reply payload is read as a plain object, so callers must inspect it themselves.
    /// </summary>
    public async Task<ResponseModel<object>> TerminalPayment(TerminalPaymentReqest terminalPaymentReqest)
    {
        return await _httpService.PostAsJson<object>("Bambora/TerminalPayment", terminalPaymentReqest);
    }
}

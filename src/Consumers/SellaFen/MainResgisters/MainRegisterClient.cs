/*
 * Starts, stops and looks up the active MainRegister session through the injected HTTP service.
 * All three calls are POST requests that send a MainRegister as JSON and read one back.
 */
using LorraDex.BlazorPlate.Contracts.Services;
using LorraDex.BlazorPlate.Models;
using LorraDex.BlazorPlate.Models.SellaFen;

namespace LorraDex.BlazorPlate.Consumers.SellaFen.MainResgisters;

public class MainRegisterClient : IMainRegisterClient
{
    private readonly IHttpService _httpService;
    public MainRegisterClient(IHttpService httpService)
    {
        _httpService = httpService;
    }

    /// <summary>
    /// Posts the register details and returns the record the server sends back.
    /// </summary>
    public async Task<ResponseModel<MainRegister>> StartRegister(MainRegister request)
    {
        return await _httpService.PostAsJson<MainRegister>("MainRegister/StartRegister", request);
    }

    public async Task<ResponseModel<MainRegister>> StopRegister(MainRegister request)
    {
        return await _httpService.PostAsJson<MainRegister>("MainRegister/StopRegister", request);
    }

    /// <summary>
    /// A lookup that still uses POST, with the model as the body, so the request can carry several
    /// fields. The reply is the active register as a MainRegister.
    /// </summary>
    public async Task<ResponseModel<MainRegister>> GetActiveRegister(MainRegister mainRegister)
    {
        return await _httpService.PostAsJson<MainRegister>("MainRegister/GetActiveRegister", mainRegister);
    }
}

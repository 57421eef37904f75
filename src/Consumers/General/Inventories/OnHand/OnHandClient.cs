/*
 * Asks the OnHand endpoint whether an item is available with one GET through the injected HTTP
 * service, and returns the reply as an untyped object.
 */
using LorraDex.BlazorPlate.Contracts.Services;
using LorraDex.BlazorPlate.Models;

namespace LorraDex.BlazorPlate.Consumers.General.Inventories.OnHand;

public class OnHandClient : IOnHandClient
{
    private readonly IHttpService _httpService;

    public OnHandClient(IHttpService httpService)
    {
        _httpService = httpService;
    }

    /// <summary>
    /// The item is concatenated as given. A null item leaves the value empty.
    /// </summary>
    public async Task<ResponseModel<object>> IsItemAvaible(string item)
    {
        return await _httpService.GetAsync<object>("OnHand/IsItemAvaible?item=" + item);
    }
}

/*
 * Wraps the inventory endpoints under the KompasInventory path. Each method makes one awaited call
 * on the injected HTTP service: GET for lookups and the transfer trigger, and POST when a filter
 * object has to travel as a body.
 */
using LorraDex.BlazorPlate.Contracts.Services;
using LorraDex.BlazorPlate.Models;
using LorraDex.BlazorPlate.Models.InventoryModule;

namespace LorraDex.BlazorPlate.Consumers.General.Inventories;

public class InventoryClient : IInventoryClient
{
    private readonly IHttpService _httpService;

    public InventoryClient(IHttpService httpService)
    {
        _httpService = httpService;
    }

    /// <summary>
    /// A plain GET with no arguments. Its reply payload is read as a string, not as inventory data.
    /// </summary>
    public async Task<ResponseModel<string>> TransferKompasInventory()
    {
        return await _httpService.GetAsync<string>("KompasInventory/TransferKompasInventory");
    }

    /// <summary>
    /// The filter goes as the JSON body, so paging and filter values need no query-string encoding.
    /// The reply is one page of inventories.
    /// </summary>
    public async Task<ResponseModel<PagedList<Inventory>>> GetInventories(FilterableQuery filterableQuery)
    {
        return await _httpService.PostAsJson<PagedList<Inventory>>("KompasInventory/GetInventories", filterableQuery);
    }

    /// <summary>
    /// The item is joined with string concatenation. A null item gives "item=" with an empty value.
    /// </summary>
    public async Task<ResponseModel<Inventory>> GetInventoryByItem(string item)
    {
        return await _httpService.GetAsync<Inventory>("KompasInventory/GetInventoryByItem?item=" + item);
    }

    public async Task<ResponseModel<List<InventoryDropDown>>> GetInventoryDropDownModel()
    {
        return await _httpService.GetAsync<List<InventoryDropDown>>("KompasInventory/GetInventoryListForDropDown");
    }
}

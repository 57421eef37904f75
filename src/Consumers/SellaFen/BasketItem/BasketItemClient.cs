/*
 * Manages BasketItems for a basket through the injected HTTP service. It lists items by basket id,
 * creates one, and deletes either a single item by id over GET or several at once by posting their
 * ids.
 */
using LorraDex.BlazorPlate.Contracts.Services;
using LorraDex.BlazorPlate.Models;
using LorraDex.BlazorPlate.Models.SellaFen;

namespace LorraDex.BlazorPlate.Consumers.SellaFen.BasketItem;

public class BasketItemClient : IBasketItemClient
{
    private readonly IHttpService _httpService;

    public BasketItemClient(IHttpService httpService)
    {
        _httpService = httpService;
    }

    /// <summary>
    /// Filters by the parent basket. For example, basketId 9 requests
    /// "BasketItem/GetBasketItemListByBasket?basketId=9".
    /// </summary>
    public async Task<ResponseModel<List<BasketItems>>> GetBasketItemsByBasketId(int basketId)
    {
        return await _httpService.GetAsync<List<BasketItems>>($"BasketItem/GetBasketItemListByBasket?basketId={basketId}");
    }

    public async Task<ResponseModel<BasketItems>> CreateBasketItem(BasketItems request)
    {
        return await _httpService.PostAsJson<BasketItems>("BasketItem/CreateBasketItem", request);
    }

    public async Task<ResponseModel<object>> DeleteBasketItem(int id)
    {
        return await _httpService.GetAsync<object>($"BasketItem/DeleteBasketItem?id={id}");
    }

    /// <summary>
    /// The ids go as a JSON array body, for example [3,7]. An empty list is still posted, as [].
    /// </summary>
    public async Task<ResponseModel<object>> DeleteBasketItemList(List<int> basketItemIds)
    {
        return await _httpService.PostAsJson<object>("BasketItem/DeleteBasketItemList", basketItemIds);
    }
}

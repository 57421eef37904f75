/*
 * Creates, reads and updates BasketDiscounts through the injected HTTP service. Writes post the
 * model as JSON and return an untyped object, while the one read fetches the discount tied to a
 * basket item id.
 */
using LorraDex.BlazorPlate.Contracts.Services;
using LorraDex.BlazorPlate.Models;
using LorraDex.BlazorPlate.Models.SellaFen;

namespace LorraDex.BlazorPlate.Consumers.SellaFen.BasketDiscount;

public class BasketDiscountClient : IBasketDiscountClient
{
    private readonly IHttpService _httpService;
    public BasketDiscountClient(IHttpService httpService)
    {
        _httpService = httpService;
    }

    /// <summary>
    /// This path and CreateBasketItemDiscount take the same BasketDiscounts body. Only the endpoint
    /// differs.
    /// </summary>
    public async Task<ResponseModel<object>> CreateBasketDiscount(BasketDiscounts request)
    {
        return await _httpService.PostAsJson<object>("BasketDiscount/CreateBasketDiscount", request);
    }

    /// <summary>
    /// For example, basketItemId 4 requests
    /// "BasketDiscount/GetBasketDiscountByBasketItemId?basketItemId=4". This is the only method
    /// here with a typed reply.
    /// </summary>
    public async Task<ResponseModel<BasketDiscounts>> GetBasketDiscountByBasketItemId(int basketItemId)
    {
        return await _httpService.GetAsync<BasketDiscounts>($"BasketDiscount/GetBasketDiscountByBasketItemId?basketItemId={basketItemId}");
    }

    public async Task<ResponseModel<object>> CreateBasketItemDiscount(BasketDiscounts request)
    {
        return await _httpService.PostAsJson<object>("BasketDiscount/CreateBasketItemDiscount", request);
    }

    /// <summary>
    /// Posts the full discount object. The reply is untyped, unlike the GET above.
    /// </summary>
    public async Task<ResponseModel<object>> UpdateBasketItemDiscount(BasketDiscounts request)
    {
        return await _httpService.PostAsJson<object>("BasketDiscount/UpdateBasketItemDiscount", request);
    }
}

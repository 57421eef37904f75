/*
 * CRUD client for Baskets records, making one call per method on the injected HTTP service. Reads
 * and deletes are GET requests with the id in the query, and creates and updates post the full
 * Baskets object as JSON.
 */
using LorraDex.BlazorPlate.Contracts.Services;
using LorraDex.BlazorPlate.Models;
using LorraDex.BlazorPlate.Models.SellaFen;

namespace LorraDex.BlazorPlate.Consumers.SellaFen.Basket;

public class BasketClient : IBasketClient
{
    private readonly IHttpService _httpService;

    public BasketClient(IHttpService httpService)
    {
        _httpService = httpService;
    }

    /// <summary>
    /// Fetches every basket in one GET. There is no paging or filter argument.
    /// </summary>
    public async Task<ResponseModel<List<Baskets>>> GetBaskets()
    {
        return await _httpService.GetAsync<List<Baskets>>("Basket/GetBasketList");
    }

    public async Task<ResponseModel<Baskets>> GetBasketsById(int id)
    {
        return await _httpService.GetAsync<Baskets>($"Basket/GetBasketById?id={id}");
    }

    /// <summary>
    /// Sends the whole Baskets object and reads a Baskets back, which carries the server's version
    /// of the record.
    /// </summary>
    public async Task<ResponseModel<Baskets>> CreateBasket(Baskets request)
    {
        return await _httpService.PostAsJson<Baskets>("Basket/CreateBasket", request);
    }

    public async Task<ResponseModel<Baskets>> UpdateBasket(Baskets request)
    {
        return await _httpService.PostAsJson<Baskets>("Basket/UpdateBasket", request);
    }

    /// <summary>
    /// Deletion goes over GET. For example, id 12 requests "Basket/DeleteBasket?id=12", and the
    /// reply is an untyped object.
    /// </summary>
    public async Task<ResponseModel<object>> DeleteBasket(int id)
    {
        return await _httpService.GetAsync<object>($"Basket/DeleteBasket?id={id}");
    }
}

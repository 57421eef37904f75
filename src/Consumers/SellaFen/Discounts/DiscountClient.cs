/*
 * CRUD client for Discount records, with one call per method on the injected HTTP service. Lookups
 * and deletes are GET requests with the id in the query, and creates and updates post the full
 * Discount as JSON.
 */
using LorraDex.BlazorPlate.Contracts.Services;
using LorraDex.BlazorPlate.Models;
using LorraDex.BlazorPlate.Models.SellaFen;

namespace LorraDex.BlazorPlate.Consumers.SellaFen.Discounts;

public class DiscountClient : IDiscountClient
{
    private readonly IHttpService _httpService;

    public DiscountClient(IHttpService httpService)
    {
        _httpService = httpService;
    }

    /// <summary>
    /// Returns every discount in one GET. There is no paging or filter argument.
    /// </summary>
    public async Task<ResponseModel<List<Discount>>> GetDiscounts()
    {
        return await _httpService.GetAsync<List<Discount>>("Discount/GetDiscountList");
    }

    public async Task<ResponseModel<Discount>> GetDiscountsById(int id)
    {
        return await _httpService.GetAsync<Discount>($"Discount/GetDiscountById?id={id}");
    }

    /// <summary>
    /// Posts the whole Discount and reads a Discount back, which carries the server's copy of the
    /// record.
    /// </summary>
    public async Task<ResponseModel<Discount>> CreateDiscount(Discount request)
    {
        return await _httpService.PostAsJson<Discount>("Discount/CreateDiscount", request);
    }

    public async Task<ResponseModel<Discount>> UpdateDiscount(Discount request)
    {
        return await _httpService.PostAsJson<Discount>("Discount/UpdateDiscount", request);
    }

    /// <summary>
    /// Deletion goes over GET. For example, id 2 requests "Discount/DeleteDiscount?id=2", and the
    /// reply is read as an untyped object.
    /// </summary>
    public async Task<ResponseModel<object>> DeleteDiscount(int id)
    {
        return await _httpService.GetAsync<object>($"Discount/DeleteDiscount?id={id}");
    }
}

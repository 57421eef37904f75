/*
 * Reads and updates the current tenant over HTTP: each method forwards one request through the
 * shared IHttpService and returns its ResponseModel unchanged, with no state kept between calls.
 */
using LorraDex.BlazorPlate.Contracts.Consumers;
using LorraDex.BlazorPlate.Contracts.Services;
using LorraDex.BlazorPlate.Features.MyTenant.Commands.UpdateTenant;
using LorraDex.BlazorPlate.Features.MyTenant.Queries.GetTenantForEdit;
using LorraDex.BlazorPlate.Models;

namespace LorraDex.BlazorPlate.Consumers;

public class MyTenantClient : IMyTenantClient
{
    private readonly IHttpService _httpService;

    public MyTenantClient(IHttpService httpService)
    {
        _httpService = httpService;
    }

    /// <summary>
    /// The name is interpolated straight into the query string, and a null name becomes an empty
    /// parameter value.
    /// </summary>
    public async Task<ResponseModel<MyTenantForEdit>> GetTenant(string name)
    {
        return await _httpService.GetAsync<MyTenantForEdit>($"Tenants/GetTenant?name={name}");
    }

    public async Task<ResponseModel<string>> UpdateTenant(UpdateMyTenantCommand request)
    {
        return await _httpService.PostAsJson<string>("Tenants/UpdateTenantName", request);
    }

    /// <summary>
    /// Purchased modules come back as a list of integers from the MyTenant controller, unlike the
    /// Tenants controller the other two calls use.
    /// </summary>
    public async Task<ResponseModel<List<int>>> GetPurchaseModules()
    {
        return await _httpService.GetAsync<List<int>>($"MyTenant/GetPurchaseModules");
    }
}

/*
 * Wraps the tenant endpoints under tenants/ through the injected IHttpService, posting queries and
 * commands alike and returning each ApiResponseWrapper as received. Creation returns a
 * CreateTenantResponse, while updates and deletes return only a string.
 */
using LorraDex.BlazorPlate.Contracts.Consumers;
using LorraDex.BlazorPlate.Contracts.Services;
using LorraDex.BlazorPlate.Features.Tenants.Commands.CreateTenant;
using LorraDex.BlazorPlate.Features.Tenants.Commands.UpdateTenant;
using LorraDex.BlazorPlate.Features.Tenants.Queries.GetTenantForEdit;
using LorraDex.BlazorPlate.Features.Tenants.Queries.GetTenants;
using LorraDex.BlazorPlate.Models;

namespace LorraDex.BlazorPlate.Consumers;

/// <summary>
/// Posts each request to tenants/{action}, as RolesClient does to roles/.
/// </summary>
public class TenantsClient : ITenantsClient
{
    private readonly IHttpService _httpService;

    public TenantsClient(IHttpService httpService)
    {
        _httpService = httpService;
    }

    public async Task<ApiResponseWrapper<TenantForEdit>> GetTenant(GetTenantForEditQuery request)
    {
        return await _httpService.Post<GetTenantForEditQuery, TenantForEdit>("tenants/GetTenant", request);
    }

    /// <summary>
    /// The list query, like the others, is sent in a POST body rather than in the URL.
    /// </summary>
    public async Task<ApiResponseWrapper<TenantsResponse>> GetTenants(GetTenantsQuery request)
    {
        return await _httpService.Post<GetTenantsQuery, TenantsResponse>("tenants/GetTenants", request);
    }

    public async Task<ApiResponseWrapper<CreateTenantResponse>> CreateTenant(CreateTenantCommand request)
    {
        return await _httpService.Post<CreateTenantCommand, CreateTenantResponse>("tenants/CreateTenant", request);
    }

    public async Task<ApiResponseWrapper<string>> UpdateTenant(UpdateTenantCommand request)
    {
        return await _httpService.Post<UpdateTenantCommand, string>("tenants/UpdateTenant", request);
    }

    /// <summary>
    /// Posts the raw id string as the body, the same way RolesClient.DeleteRole does.
    /// </summary>
    public async Task<ApiResponseWrapper<string>> DeleteTenant(string id)
    {
        return await _httpService.Post<string, string>("tenants/DeleteTenant", id);
    }
}

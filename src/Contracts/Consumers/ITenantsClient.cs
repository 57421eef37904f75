/*
 * Contract for tenant management with the same shape as the role client: fetch a TenantForEdit,
 * list tenants, create, update and delete. Results come in ApiResponseWrapper; update and delete
 * return only a string payload, and delete takes the tenant's string id.
 */
using LorraDex.BlazorPlate.Features.Tenants.Commands.CreateTenant;
using LorraDex.BlazorPlate.Features.Tenants.Commands.UpdateTenant;
using LorraDex.BlazorPlate.Features.Tenants.Queries.GetTenantForEdit;
using LorraDex.BlazorPlate.Features.Tenants.Queries.GetTenants;
using LorraDex.BlazorPlate.Models;

namespace LorraDex.BlazorPlate.Contracts.Consumers;

public interface ITenantsClient
{
    Task<ApiResponseWrapper<TenantForEdit>> GetTenant(GetTenantForEditQuery request);
    Task<ApiResponseWrapper<TenantsResponse>> GetTenants(GetTenantsQuery request);
    Task<ApiResponseWrapper<CreateTenantResponse>> CreateTenant(CreateTenantCommand request);
    Task<ApiResponseWrapper<string>> UpdateTenant(UpdateTenantCommand request);
    Task<ApiResponseWrapper<string>> DeleteTenant(string id);
}

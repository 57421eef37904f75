/*
 * Contract for the tenant's own settings: loads a MyTenantForEdit by name, submits an
 * UpdateMyTenantCommand, and lists purchased modules as plain ints rather than enum values.
 */
using LorraDex.BlazorPlate.Features.MyTenant.Commands.UpdateTenant;
using LorraDex.BlazorPlate.Features.MyTenant.Queries.GetTenantForEdit;
using LorraDex.BlazorPlate.Models;

namespace LorraDex.BlazorPlate.Contracts.Consumers;

public interface IMyTenantClient
{
    Task<ResponseModel<MyTenantForEdit>> GetTenant(string name);
    Task<ResponseModel<string>> UpdateTenant(UpdateMyTenantCommand request);
    Task<ResponseModel<List<int>>> GetPurchaseModules();
}

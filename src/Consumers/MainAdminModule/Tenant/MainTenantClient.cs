/*
 * Handles tenant administration with one HTTP call per method. Listing and deleting go to the
 * AdminTenant path, while sign-up, creation and the name check go to the Gateway path.
 */
using LorraDex.BlazorPlate.Contracts.Services;
using LorraDex.BlazorPlate.Models;
using LorraDex.BlazorPlate.Models.AdminModule;

namespace LorraDex.BlazorPlate.Consumers.MainAdminModule.Tenant;
public class MainTenantClient : IMainTenantClient
{
    private readonly IHttpService _httpService;

    public MainTenantClient(IHttpService httpService)
    {
        _httpService = httpService;
    }

    public async Task<ResponseModel<List<TenantModel>>> GetAllTenants()
    {
        return await _httpService.GetAsync<List<TenantModel>>("AdminTenant/GetAllTenants");
    }

    /// <summary>
    /// Posts the sign-up model as JSON and reads the same model type back.
    /// </summary>
    public async Task<ResponseModel<CreateTenantModel>> SignUpUser(CreateTenantModel userSignUp)
    {
        return await _httpService.PostAsJson<CreateTenantModel>("Gateway/signUpUser", userSignUp);
    }

    /// <summary>
    /// Reads DbName from the model and passes it as an extra third argument to PostAsJson. No other
    /// call in these clients passes one. A null createTenant throws before any request is made.
    /// </summary>
    public async Task<ResponseModel<CreateTenantModel>> CreateTenant(CreateTenantModel createTenant)
    {
        return await _httpService.PostAsJson<CreateTenantModel>("Gateway/CreateTenant", createTenant, createTenant.DbName);
    }

    /// <summary>
    /// A null tenantId interpolates as an empty string, giving "tenantId=". A set Guid prints as 32
    /// hex digits with hyphens.
    /// </summary>
    public async Task<ResponseModel<string>> IsTenantNameExists(string tenantName, Guid? tenantId)
    {
        return await _httpService.GetAsync<string>($"Gateway/IsTenantNameExists?tenantName={tenantName}&tenantId={tenantId}");
    }

    /// <summary>
    /// The Guid is written in its hyphenated form. The reply is read as an untyped object.
    /// </summary>
    public async Task<ResponseModel<object>> DeleteTenant(Guid id)
    {
        return await _httpService.GetAsync<object>($"AdminTenant/DeleteTenant?id={id}");
    }
}

/*
 * Wraps the role endpoints under roles/: reading one role, its permissions or a filtered list, and
 * creating, updating or deleting a role. Every call is a POST through the injected IHttpService
 * and returns the server's ApiResponseWrapper unchanged. The class keeps no state of its own.
 */
using LorraDex.BlazorPlate.Contracts.Consumers;
using LorraDex.BlazorPlate.Contracts.Services;
using LorraDex.BlazorPlate.Features.Identity.Roles.Commands.CreateRole;
using LorraDex.BlazorPlate.Features.Identity.Roles.Commands.UpdateRole;
using LorraDex.BlazorPlate.Features.Identity.Roles.Queries.GetRoleForEdit;
using LorraDex.BlazorPlate.Features.Identity.Roles.Queries.GetRoles;
using LorraDex.BlazorPlate.Models;

namespace LorraDex.BlazorPlate.Consumers;

/// <summary>
/// Posts each request to roles/{action}, as PermissionsClient does to permissions/.
/// </summary>
public class RolesClient : IRolesClient
{
    private readonly IHttpService _httpService;

    public RolesClient(IHttpService httpService)
    {
        _httpService = httpService;
    }

    public async Task<ApiResponseWrapper<RoleForEdit>> GetRole(GetRoleForEditQuery request)
    {
        return await _httpService.Post<GetRoleForEditQuery, RoleForEdit>("roles/GetRole", request);
    }

    /// <summary>
    /// A role and its permissions come from separate calls, so a screen that needs both makes two
    /// requests.
    /// </summary>
    public async Task<ApiResponseWrapper<RolePermissionsResponse>> GetRolePermissions(GetRolePermissionsForEditQuery request)
    {
        return await _httpService.Post<GetRolePermissionsForEditQuery, RolePermissionsResponse>("roles/GetRolePermissions", request);
    }

    /// <summary>
    /// GetRolesQuery adds nothing to FilterableQuery, so the filter fields posted are exactly those
    /// of the base type.
    /// </summary>
    public async Task<ApiResponseWrapper<RolesResponse>> GetRoles(GetRolesQuery request)
    {
        return await _httpService.Post<GetRolesQuery, RolesResponse>("roles/GetRoles", request);
    }

    public async Task<ApiResponseWrapper<CreateRoleResponse>> CreateRole(CreateRoleCommand request)
    {
        return await _httpService.Post<CreateRoleCommand, CreateRoleResponse>("roles/CreateRole", request);
    }

    public async Task<ApiResponseWrapper<string>> UpdateRole(UpdateRoleCommand request)
    {
        return await _httpService.Post<UpdateRoleCommand, string>("roles/UpdateRole", request);
    }

    /// <summary>
    /// Sends the bare id string as the body instead of a command object; the reply is a string.
    /// </summary>
    public async Task<ApiResponseWrapper<string>> DeleteRole(string id)
    {
        return await _httpService.Post<string, string>("roles/DeleteRole", id);
    }
}

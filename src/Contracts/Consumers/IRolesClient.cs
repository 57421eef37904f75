/*
 * Contract for role management returning ApiResponseWrapper results: fetch one role for editing or
 * its permissions, list roles, create, update and delete. Queries and commands are passed as
 * feature request objects, while delete takes only the role's string id, and update and delete
 * return just a string payload.
 */
using LorraDex.BlazorPlate.Features.Identity.Roles.Commands.CreateRole;
using LorraDex.BlazorPlate.Features.Identity.Roles.Commands.UpdateRole;
using LorraDex.BlazorPlate.Features.Identity.Roles.Queries.GetRoleForEdit;
using LorraDex.BlazorPlate.Features.Identity.Roles.Queries.GetRoles;
using LorraDex.BlazorPlate.Models;

namespace LorraDex.BlazorPlate.Contracts.Consumers;

public interface IRolesClient
{
    Task<ApiResponseWrapper<RoleForEdit>> GetRole(GetRoleForEditQuery request);
    Task<ApiResponseWrapper<RolePermissionsResponse>> GetRolePermissions(GetRolePermissionsForEditQuery request);
    Task<ApiResponseWrapper<RolesResponse>> GetRoles(GetRolesQuery request);
    Task<ApiResponseWrapper<CreateRoleResponse>> CreateRole(CreateRoleCommand request);
    Task<ApiResponseWrapper<string>> UpdateRole(UpdateRoleCommand request);
    Task<ApiResponseWrapper<string>> DeleteRole(string id);
}

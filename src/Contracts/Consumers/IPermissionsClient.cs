/*
 * Contract for querying permissions: a GetPermissionsQuery goes in and a PermissionsResponse comes
 * back inside an ApiResponseWrapper.
 */
using LorraDex.BlazorPlate.Features.Identity.Permissions.Queries.GetPermissions;
using LorraDex.BlazorPlate.Models;

namespace LorraDex.BlazorPlate.Contracts.Consumers;

public interface IPermissionsClient
{
    Task<ApiResponseWrapper<PermissionsResponse>> GetPermissions(GetPermissionsQuery request);
}

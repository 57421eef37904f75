/*
 * Requests permissions by posting the query object to permissions/GetPermissions through
 * IHttpService, using its two-type Post overload.
 */
using LorraDex.BlazorPlate.Contracts.Consumers;
using LorraDex.BlazorPlate.Contracts.Services;
using LorraDex.BlazorPlate.Features.Identity.Permissions.Queries.GetPermissions;
using LorraDex.BlazorPlate.Models;

namespace LorraDex.BlazorPlate.Consumers;

public class PermissionsClient : IPermissionsClient
{
    private readonly IHttpService _httpService;

    public PermissionsClient(IHttpService httpService)
    {
        _httpService = httpService;
    }

    /// <summary>
    /// Unlike the other clients, the result comes back as ApiResponseWrapper rather than
    /// ResponseModel.
    /// </summary>
    public async Task<ApiResponseWrapper<PermissionsResponse>> GetPermissions(GetPermissionsQuery request)
    {
        return await _httpService.Post<GetPermissionsQuery, PermissionsResponse>("permissions/GetPermissions",
            request);
    }
}

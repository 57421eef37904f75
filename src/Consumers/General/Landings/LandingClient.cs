/*
 * Holds two clients over the injected HTTP service, one for LandingPage records and one for
 * UserRoleLandingPage records. Each client offers list, get-by-id, create, update and delete.
 * Reads and deletes are GET requests with any id in the query string, and creates and updates post
 * the full record as JSON.
 */
using LorraDex.BlazorPlate.Contracts.Consumers.General.Landings;
using LorraDex.BlazorPlate.Contracts.Services;
using LorraDex.BlazorPlate.Models;
using LorraDex.BlazorPlate.Models.General;

namespace LorraDex.BlazorPlate.Consumers.General.Landings;

/// <summary>
/// CRUD client for LandingPage records. It keeps no state beyond the shared HTTP service.
/// </summary>
public class LandingClient : ILandingClient
{
    private readonly IHttpService _httpService;
    public LandingClient(IHttpService httpService)
    {
        _httpService = httpService;
    }
    /// <summary>
    /// The int id is interpolated into the query. For example, id 7 requests
    /// "LandingPage/GetLandingPagesById?id=7".
    /// </summary>
    public async Task<ResponseModel<LandingPage>> GetLandingPagesById(int id)
    {
        return await _httpService.GetAsync<LandingPage>($"LandingPage/GetLandingPagesById?id={id}");
    }

    public async Task<ResponseModel<List<LandingPage>>> GetLandingPages()
    {
        return await _httpService.GetAsync<List<LandingPage>>("LandingPage/GetLandingPages");
    }

    /// <summary>
    /// Posts the full record. The reply is read as a LandingPage, so the caller receives the
    /// server's copy of what was created.
    /// </summary>
    public async Task<ResponseModel<LandingPage>> CreateLandingPage(LandingPage request)
    {
        return await _httpService.PostAsJson<LandingPage>("LandingPage/CreateLanidgPage", request);
    }

    public async Task<ResponseModel<LandingPage>> UpdateLandingPage(LandingPage request)
    {
        return await _httpService.PostAsJson<LandingPage>("LandingPage/UpdateLandingPage", request);
    }
    /// <summary>
    /// Deletion is a GET carrying the id in the query. The reply payload is a string, not the
    /// deleted record.
    /// </summary>
    public async Task<ResponseModel<string>> DeleteLandingPage(int id)
    {
        return await _httpService.GetAsync<string>($"LandingPage/DeleteLandingPage?id={id}");
    }

}


/// <summary>
/// Same request pattern as LandingClient, aimed at the UserRoleLandingPage path.
/// </summary>
public class UserRoleLandingClient : IUserRoleLandingClient
{
    private readonly IHttpService _httpService;
    public UserRoleLandingClient(IHttpService httpService)
    {
        _httpService = httpService;
    }

    public async Task<ResponseModel<List<UserRoleLandingPage>>> GetUserRoleLandingPages()
    {
        return await _httpService.GetAsync<List<UserRoleLandingPage>>("UserRoleLandingPage/GetUserRoleLandingPages");
    }

    public async Task<ResponseModel<UserRoleLandingPage>> GetUserRoleLandingPageById(int id)
    {
        return await _httpService.GetAsync<UserRoleLandingPage>($"UserRoleLandingPage/GetUserRoleLandingPageById?id={id}");
    }

    public async Task<ResponseModel<UserRoleLandingPage>> CreateUserRoleLandingPage(UserRoleLandingPage request)
    {
        return await _httpService.PostAsJson<UserRoleLandingPage>("UserRoleLandingPage/CreateUserRoleLandingPage", request);
    }

    public async Task<ResponseModel<UserRoleLandingPage>> UpdateUserRoleLandingPage(UserRoleLandingPage request)
    {
        return await _httpService.PostAsJson<UserRoleLandingPage>("UserRoleLandingPage/UpdateUserRoleLandingPage", request);
    }

    /// <summary>
    /// Deletes by id through a GET. For example, id 3 requests
    /// "UserRoleLandingPage/DeleteUserRoleLandingPage?id=3", and the reply is read as a string.
    /// </summary>
    public async Task<ResponseModel<string>> DeleteUserRoleLandingPage(int id)
    {
        return await _httpService.GetAsync<string>($"UserRoleLandingPage/DeleteUserRoleLandingPage?id={id}");
    }
}

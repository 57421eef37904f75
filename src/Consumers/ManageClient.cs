/*
 * Sends the current user's profile calls to manage/{action} through IHttpService. GetUser and
 * Disable2Fa post a null body with object as the request type, so they send no user id.
 * UpdateUserProfile posts the profile fields.
 */
using LorraDex.BlazorPlate.Contracts.Consumers;
using LorraDex.BlazorPlate.Contracts.Services;
using LorraDex.BlazorPlate.Features.Identity.Manage.Commands.UpdateUserProfile;
using LorraDex.BlazorPlate.Features.Identity.Manage.Queries.GetUser;
using LorraDex.BlazorPlate.Models;

namespace LorraDex.BlazorPlate.Consumers;

public class ManageClient : IManageClient
{
    private readonly IHttpService _httpService;

    public ManageClient(IHttpService httpService)
    {
        _httpService = httpService;
    }

    public async Task<ApiResponseWrapper<CurrentUserForEdit>> GetUser()
    {
        return await _httpService.Post<object, CurrentUserForEdit>("manage/GetUser", null);
    }

    /// <summary>
    /// Sends the name, surname, job title and phone number; the reply is a plain string.
    /// </summary>
    public async Task<ApiResponseWrapper<string>> UpdateUserProfile(UpdateUserProfileCommand request)
    {
        return await _httpService.Post<UpdateUserProfileCommand, string>("manage/UpdateUserProfile", request);
    }

    public async Task<ApiResponseWrapper<string>> Disable2Fa()
    {
        return await _httpService.Post<object, string>("manage/Disable2Fa", null);
    }
}

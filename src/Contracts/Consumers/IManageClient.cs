using LorraDex.BlazorPlate.Features.Identity.Manage.Commands.UpdateUserProfile;
using LorraDex.BlazorPlate.Features.Identity.Manage.Queries.GetUser;
using LorraDex.BlazorPlate.Models;

namespace LorraDex.BlazorPlate.Contracts.Consumers;

/// <summary>
/// The signed-in user's own account: profile and two-factor authentication.
/// </summary>
public interface IManageClient
{
    Task<ApiResponseWrapper<CurrentUserForEdit>> GetUser();
    Task<ApiResponseWrapper<string>> UpdateUserProfile(UpdateUserProfileCommand request);
    Task<ApiResponseWrapper<string>> Disable2Fa();
}

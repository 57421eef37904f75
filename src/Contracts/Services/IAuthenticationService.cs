/*
 * Contract for login or re-authentication from an AuthResponse, for logout, and for checking
 * host-user status.
 */
using LorraDex.BlazorPlate.Models.Identity;

namespace LorraDex.BlazorPlate.Contracts.Services;

public interface IAuthenticationService
{
    Task Login(AuthResponse authResponse);
    Task ReAuthenticate(AuthResponse authResponse);
    Task Logout();
    Task<bool> IsHostUser();
}

/*
 * Each local-storage write is awaited before NotifyStateChanged runs, so the AuthStateProvider,
 * which reads the user from the stored token, finds the new value when it is told; IsHostUser
 * reads the user back through that same provider.
 */
using Blazored.LocalStorage;
using Microsoft.AspNetCore.Components.Authorization;
using LorraDex.BlazorPlate.Contracts.Services;
using LorraDex.BlazorPlate.Models.Identity;
using LorraDex.BlazorPlate.Providers;

namespace LorraDex.BlazorPlate.Services;

/// <summary>
/// Signing in stores the access token under "AccessToken", signing out removes it; both tell the
/// AuthStateProvider, which reads the user from that token.
/// </summary>
public class AuthenticationService : IAuthenticationService
{
    private readonly ILocalStorageService _localStorage;
    private readonly AuthStateProvider _authStateProvider;

    public AuthenticationService(ILocalStorageService localStorage, AuthStateProvider authStateProvider)
    {
        _localStorage = localStorage;
        _authStateProvider = authStateProvider;
    }

    public async Task Login(AuthResponse authResponse)
    {
        await _localStorage.SetItemAsync("AccessToken", authResponse.AccessToken);
        // Notifying before the write had finished would let the provider read the old token.
        _authStateProvider.NotifyStateChanged();
    }

    public Task ReAuthenticate(AuthResponse authResponse)
    {
        // A fresh AuthResponse simply overwrites the stored token.
        return Login(authResponse);
    }

    public async Task Logout()
    {
        await _localStorage.RemoveItemAsync("AccessToken");
        _authStateProvider.NotifyStateChanged();
    }

    public async Task<bool> IsHostUser()
    {
        var state = await _authStateProvider.GetAuthenticationStateAsync();
        // ToLower makes "True" or "TRUE" count; a missing claim or any other value gives false.
        return state.User.HasClaim(c => c.Type == "IsHostUser" && c.Value.ToLower() == "true");
    }
}

/*
 * Reads the access token kept in browser local storage under the key "AccessToken".
 */
using Blazored.LocalStorage;
using LorraDex.BlazorPlate.Contracts.Providers;

namespace LorraDex.BlazorPlate.Providers;

public class AccessTokenProvider : IAccessTokenProvider
{
    private readonly ILocalStorageService _localStorage;

    public AccessTokenProvider(ILocalStorageService localStorage)
    {
        _localStorage = localStorage;
    }

    /// <summary>
    /// Returns whatever string is stored, with no check or refresh.
    /// </summary>
    public async Task<string> TryGetAccessToken()
    {
        return await _localStorage.GetItemAsync<string>("AccessToken");
    }
}

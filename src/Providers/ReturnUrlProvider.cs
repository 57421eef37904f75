/*
 * Keeps one return URL in browser local storage under the key "ReturnUrl", which the three methods
 * read, overwrite and delete.
 */
using System.Net.Http.Headers;
using Blazored.LocalStorage;
using LorraDex.BlazorPlate.Contracts.Providers;

namespace LorraDex.BlazorPlate.Providers;
public class ReturnUrlProvider : IReturnUrlProvider
{
    private const string ReturnUrl = nameof(ReturnUrl);
    private readonly ILocalStorageService _localStorageService;

    public ReturnUrlProvider(ILocalStorageService localStorageService)
    {
        _localStorageService = localStorageService;
    }

    public async Task<string?> GetReturnUrl()
    {
        // A null read becomes an empty string, so callers get "" rather than null.
        return await _localStorageService.GetItemAsync<string>(ReturnUrl) ?? string.Empty;
    }

    public async Task SetReturnUrl(string returnUrl)
    {
        // Any URL containing "401" anywhere is ignored and the earlier value stays. That covers
        // "/error/401", but also a path such as "/item/4015".
        if (!returnUrl.Contains("401"))
        {
            await _localStorageService.SetItemAsync(ReturnUrl, returnUrl);
        }
    }

    public async Task RemoveReturnUrl()
    {
        await _localStorageService.RemoveItemAsync(ReturnUrl);
    }
}

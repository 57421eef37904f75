using Microsoft.AspNetCore.Components;
using Microsoft.JSInterop;
using LorraDex.BlazorPlate.Contracts.Providers;

namespace LorraDex.BlazorPlate.Services;

public class NavigationService : INavigationService
{
    private readonly NavigationManager _navigationManager;
    private readonly IJSRuntime _jsRuntime;
    private readonly IUrlProvider _urlProvider;

    public NavigationService(NavigationManager navigationManager, IJSRuntime jsRuntime, IUrlProvider urlProvider)
    {
        _navigationManager = navigationManager;
        _jsRuntime = jsRuntime;
        _urlProvider = urlProvider;
    }

    /// <summary>
    /// A new tab is opened by the browser's window.open.
    /// </summary>
    public async Task NavigateToUrlAsync(string url, bool openInNewTab)
    {
        if (openInNewTab)
        {
            await _jsRuntime.InvokeVoidAsync("open", url, "_blank");
        }
        else
        {
            _navigationManager.NavigateTo(url);
        }
    }

    /// <summary>
    /// The tenant's portal is BaseTenantClientUrl with the tenant's name as its sub-domain, e.g.
    /// "acme" gives http://acme.localhost:5000/; with redirectToRegistration its sign-up page.
    /// </summary>
    public Task NavigateToTenantPortalAsync(string tenantName, bool redirectToRegistration, bool openInNewTab)
    {
        var url = string.Format(_urlProvider.BaseTenantClientUrl, tenantName);
        if (redirectToRegistration)
        {
            url += "account/register";
        }
        return NavigateToUrlAsync(url, openInNewTab);
    }
}

/*
 * Renders one sign-in link for an external login provider, or nothing when LoginProvider equals
 * its default value. The lowercased provider name is used twice: in the CSS classes that select
 * the icon, and in the path of the API endpoint that the link points to. The return URL in the
 * query string is built from the tenant client base when the current address has a subdomain, and
 * from the plain client base otherwise.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using LorraDex.AppResources;
using LorraDex.BlazorPlate.Contracts.Providers;
using LorraDex.BlazorPlate.Extensions;
using LorraDex.BlazorPlate.Models.Identity;

namespace LorraDex.BlazorPlate.Shared;
public class ExternalLoginButton : ComponentBase
{
    [Inject]
    private IUrlProvider UrlProvider { get; set; }

    [Inject]
    private NavigationManager NavigationManager { get; set; }

    [Parameter]
    public ExternalLoginProvider LoginProvider { get; set; }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // A default LoginProvider produces an empty render rather than a link without a provider.
        if (LoginProvider != default)
        {
            var provider = LoginProvider.ToString().ToLower();

            builder.OpenElement(0, "a");
            builder.AddAttribute(1, "href", GetExternalLoginUrl());
            builder.AddAttribute(2, "class", $"external-login {provider}-external-login full-width");
            builder.OpenElement(3, "span");
            builder.AddAttribute(4, "class", $"external-login-icon {provider}-external-login-icon");
            builder.CloseElement();
            builder.AddMarkupContent(5, "\r\n        ");
            builder.AddContent(6, Resource.SignInWith);
            builder.AddContent(7, " ");
            builder.AddContent(8, LoginProvider);
            builder.CloseElement();
        }
    }

    private string GetExternalLoginUrl()
    {
        // A non-blank subdomain means the user is on a tenant address, so the login flow must
        // return to the tenant client URL.
        string currentClientUrl = string.IsNullOrWhiteSpace(NavigationManager.GetSubDomain())
            ? $"{UrlProvider.BaseClientUrl}{UrlProvider.LoginRedirectRelativePath}"
            : $"{UrlProvider.BaseTenantClientUrl}{UrlProvider.LoginRedirectRelativePath}";

        var provider = LoginProvider.ToString().ToLower();

        // For a provider named Google this gives
        // "{BaseApiUrl}account/ExternalLogins/google-account-login?returnurl=" followed by the
        // chosen client URL.
        return $"{UrlProvider.BaseApiUrl}account/ExternalLogins/{provider}-account-login?returnurl={currentClientUrl}";
    }
}

using System.Security.Claims;
using LorraDex.AppResources;
using LorraDex.BlazorPlate.Contracts.Consumers;
using LorraDex.BlazorPlate.Contracts.Helpers;
using LorraDex.BlazorPlate.Contracts.Services;
using LorraDex.BlazorPlate.Extensions;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Authorization;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using MudBlazor;

namespace LorraDex.BlazorPlate.Shared;

public class AdminMainLoginLinks : ComponentBase
{
    private const string LoginIcon = "<g><rect fill=\"none\" height=\"24\" width=\"24\"/></g><g><path d=\"M11,7L9.6,8.4l2.6,2.6H2v2h10.2l-2.6,2.6L11,17l5-5L11,7z M20,19h-8v2h8c1.1,0,2-0.9,2-2V5c0-1.1-0.9-2-2-2h-8v2h8V19z\"/></g>";
    private const string TenantIcon = "<path d=\"M0 0h24v24H0V0z\" fill=\"none\"/><path d=\"M16 6V4c0-1.11-.89-2-2-2h-4c-1.11 0-2 .89-2 2v2H2v13c0 1.11.89 2 2 2h16c1.11 0 2-.89 2-2V6h-6zm-6-2h4v2h-4V4zm10 15H4V8h16v11zM9 18l7.5-5L9 9z\"/>";
    private const string RegisterIcon = "<path d=\"M0 0h24v24H0z\" fill=\"none\"/><path d=\"M15 12c2.21 0 4-1.79 4-4s-1.79-4-4-4-4 1.79-4 4 1.79 4 4 4zm-9-2V7H4v3H1v2h3v3h2v-3h3v-2H6zm9 4c-2.67 0-8 1.34-8 4v2h16v-2c0-2.66-5.33-4-8-4z\"/>";

    [Inject] IAuthenticationService AuthenticationService { get; set; }
    [Inject] IAppStateManager AppStateManager { get; set; }
    [Inject] IAccountsClient AccountsClient { get; set; }
    [Inject] NavigationManager NavigationManager { get; set; }

    private async Task LogOutAdmin()
    {
        // The overlay covers the page while logout is awaited; navigation to the login page
        // happens only after Logout returns.
        AppStateManager.OverlayVisible = true;
        await AuthenticationService.Logout();
        AppStateManager.OverlayVisible = false;
        NavigationManager.NavigateTo("/account/login");
    }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<AuthorizeView>(0);
        builder.AddAttribute(1, "Authorized", (RenderFragment<AuthenticationState>)(context => RenderUserMenu(context.User)));
        // All anonymous visitors get the same static links, so the authentication state is
        // ignored.
        builder.AddAttribute(2, "NotAuthorized", (RenderFragment<AuthenticationState>)(context => RenderLoginLinks));
        builder.CloseComponent();
    }

    private RenderFragment RenderUserMenu(ClaimsPrincipal user) => builder =>
    {
        var avatarUri = GetClaimValue(user, "AvatarUri");
        var editMyTenantHref = "/account/editMyTenant/" + NavigationManager.GetSubDomain();

        builder.OpenComponent<MudMenu>(0);
        builder.AddAttribute(1, "AnchorOrigin", Origin.BottomLeft);
        builder.AddAttribute(2, "Dense", true);
        builder.AddAttribute(3, "Class", "mt-1 ml-4");
        builder.AddAttribute(4, "ActivatorContent", (RenderFragment)(activator =>
        {
            // An empty or whitespace-only avatar claim falls back to the default image.
            var hasAvatar = !string.IsNullOrWhiteSpace(avatarUri);

            // Distinct sequence numbers for the two cases make the diff treat them as different
            // components, so switching between avatar and no avatar replaces the MudAvatar instead
            // of updating it in place.
            activator.OpenComponent<MudAvatar>(hasAvatar ? 0 : 3);
            activator.AddAttribute(1, "ChildContent", (RenderFragment)(avatar =>
            {
                avatar.OpenComponent<MudImage>(0);
                avatar.AddAttribute(1, "Src", hasAvatar ? avatarUri : "/user.png");
                avatar.CloseComponent();
            }));
            activator.CloseComponent();
        }));
        builder.AddAttribute(5, "ChildContent", (RenderFragment)(menu =>
        {
            menu.OpenComponent<PersonCard>(0);
            menu.AddAttribute(1, "FullName", GetClaimValue(user, "FullName"));
            menu.AddAttribute(2, "AvatarUri", avatarUri);
            menu.AddAttribute(3, "JobTitle", GetClaimValue(user, "JobTitle"));
            menu.AddAttribute(4, "Class", "mt-n2");
            menu.CloseComponent();

            menu.OpenComponent<MudDivider>(5);
            menu.AddAttribute(6, "Class", "mb-2");
            menu.CloseComponent();

            // The tenant link appears only in multi-tenant mode, for super admins who are not host
            // users; a missing claim counts as false.
            if (IsMultiTenant(user) && HasTrueClaim(user, "IsSuperAdmin") && !HasTrueClaim(user, "IsHostUser"))
            {
                menu.OpenComponent<MudListItem<string>>(7);
                menu.AddAttribute(8, "Text", Resource.My_Tenant);
                menu.AddAttribute(9, "Icon", TenantIcon);
                menu.AddAttribute(10, "Href", editMyTenantHref);
                menu.CloseComponent();
            }

            menu.OpenComponent<MudListItem<string>>(11);
            menu.AddAttribute(12, "Text", Resource.Logout);
            menu.AddAttribute(13, "Icon", LoginIcon);
            menu.AddAttribute(14, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, LogOutAdmin));
            menu.CloseComponent();
        }));
        builder.CloseComponent();
    };

    private static void RenderLoginLinks(RenderTreeBuilder builder)
    {
        builder.OpenComponent<MudChip<string>>(0);
        builder.AddAttribute(1, "Href", "/account/login");
        builder.AddAttribute(2, "Icon", LoginIcon);
        builder.AddAttribute(3, "Color", Color.Info);
        builder.AddAttribute(4, "ChildContent", (RenderFragment)(chip => chip.AddContent(0, Resource.Login)));
        builder.CloseComponent();

        builder.OpenComponent<MudChip<string>>(5);
        builder.AddAttribute(6, "Href", "/account/register");
        builder.AddAttribute(7, "Icon", RegisterIcon);
        builder.AddAttribute(8, "Color", Color.Success);
        builder.AddAttribute(9, "ChildContent", (RenderFragment)(chip => chip.AddContent(0, Resource.Register)));
        builder.CloseComponent();
    }

    private static string GetClaimValue(ClaimsPrincipal user, string claimType)
    {
        // Returns null when the claim is absent; with duplicate claims of one type, the first
        // wins.
        return user.Claims.FirstOrDefault(c => c.Type == claimType)?.Value;
    }

    private static bool HasTrueClaim(ClaimsPrincipal user, string claimType)
    {
        // Case-insensitive match on "true": "True" and "TRUE" pass, while "1" or "yes" do not. Any
        // one matching claim is enough.
        return user.HasClaim(c => c.Type == claimType && c.Value.ToLower() == "true");
    }

    private static bool IsMultiTenant(ClaimsPrincipal user)
    {
        // Both sides are lowercased, so "multitenant" and "MULTITENANT" also count as multi-tenant
        // mode.
        return user.HasClaim(c => c.Type == "TenantMode" && c.Value.ToLower() == "MultiTenant".ToLower());
    }
}

/*
 * Renders the account area of the admin layout. An AuthorizeView shows signed-in users a MudMenu
 * built from their claims, and shows anonymous users two chips linking to login and registration.
 * The menu reads the avatar, name and job-title claims. It adds a tenant-edit link only for super
 * admins in multi-tenant mode who are not host users, and ends with a logout item. Logout shows
 * the shared overlay while the authentication service signs out, then hides it and navigates to
 * the login page.
 */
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
    private const string LoginIcon = Icons.Material.Filled.Login;
    private const string TenantIcon = Icons.Material.Outlined.Shop;
    private const string RegisterIcon = Icons.Material.Filled.PersonAdd;

    [Inject] IAuthenticationService AuthenticationService { get; set; }
    [Inject] IAppStateManager AppStateManager { get; set; }
    [Inject] IAccountsClient AccountsClient { get; set; }
    [Inject] NavigationManager NavigationManager { get; set; }

    /// <summary>
    /// The overlay is cleared only after Logout completes; if Logout throws, OverlayVisible stays
    /// true and the navigation to the login page is not reached.
    /// </summary>
    private async Task LogOutAdmin()
    {
        AppStateManager.OverlayVisible = true;
        await AuthenticationService.Logout();
        AppStateManager.OverlayVisible = false;
        NavigationManager.NavigateTo("/account/login");
    }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<AuthorizeView>(0);
        // The Authorized fragment receives the current AuthenticationState and renders from its
        // User, while NotAuthorized ignores the context and always renders the same two link
        // chips.
        builder.AddAttribute(1, "Authorized", (RenderFragment<AuthenticationState>)(context => RenderUserMenu(context.User)));
        builder.AddAttribute(2, "NotAuthorized", (RenderFragment<AuthenticationState>)(context => RenderLoginLinks));
        builder.CloseComponent();
    }

    private RenderFragment RenderUserMenu(ClaimsPrincipal user) => builder =>
    {
        // May be null when the claim is absent; it is read once and shared by the activator image
        // and the PersonCard.
        var avatarUri = GetClaimValue(user, "AvatarUri");
        // Built from the current subdomain by string concatenation, so a subdomain of "acme" gives
        // "/account/editMyTenant/acme".
        var editMyTenantHref = "/account/editMyTenant/" + NavigationManager.GetSubDomain();

        builder.OpenComponent<MudMenu>(0);
        builder.AddAttribute(1, "AnchorOrigin", Origin.BottomLeft);
        builder.AddAttribute(2, "Dense", true);
        builder.AddAttribute(3, "Class", "mt-1 ml-4");
        builder.AddAttribute(4, "ActivatorContent", (RenderFragment)(activator =>
        {
            var hasAvatar = !string.IsNullOrWhiteSpace(avatarUri);

            // The sequence number switches between 0 and 3, so the renderer treats the avatar and
            // fallback cases as different frames rather than diffing one into the other.
            activator.OpenComponent<MudAvatar>(hasAvatar ? 0 : 3);
            activator.AddAttribute(1, "ChildContent", (RenderFragment)(avatar =>
            {
                avatar.OpenComponent<MudImage>(0);
                // A missing or whitespace-only AvatarUri claim falls back to the bundled
                // "/user.png".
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

            // All three checks must pass; for example, TenantMode "multitenant" with IsSuperAdmin
            // "True" and no IsHostUser claim shows the item, but adding IsHostUser "true" hides
            // it.
            if (IsMultiTenant(user) && HasTrueClaim(user, "IsSuperAdmin") && !HasTrueClaim(user, "IsHostUser"))
            {
                // Sequence numbers 7 to 10 stay reserved even when this block is skipped, so the
                // logout item keeps 11 to 14 in both cases.
                menu.OpenComponent<MudListItem<string>>(7);
                menu.AddAttribute(8, "Text", Resource.My_Tenant);
                menu.AddAttribute(9, "Icon", TenantIcon);
                menu.AddAttribute(10, "Href", editMyTenantHref);
                menu.CloseComponent();
            }

            menu.OpenComponent<MudListItem<string>>(11);
            menu.AddAttribute(12, "Text", Resource.Logout);
            menu.AddAttribute(13, "Icon", LoginIcon);
            // The callback is created with this component as its receiver, so the component
            // re-renders once LogOutAdmin finishes.
            menu.AddAttribute(14, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, LogOutAdmin));
            menu.CloseComponent();
        }));
        builder.CloseComponent();
    };

    /// <summary>
    /// Uses only constants and resource strings, so it can be static and is passed directly as the
    /// NotAuthorized fragment.
    /// </summary>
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

    /// <summary>
    /// Returns the value of the first claim of that type, or null when the user has none.
    /// </summary>
    private static string GetClaimValue(ClaimsPrincipal user, string claimType)
    {
        return user.Claims.FirstOrDefault(c => c.Type == claimType)?.Value;
    }

    private static bool HasTrueClaim(ClaimsPrincipal user, string claimType)
    {
        // The value is compared in lower case, so "True" and "TRUE" both count; any other value,
        // or a missing claim, gives false.
        return user.HasClaim(c => c.Type == claimType && c.Value.ToLower() == "true");
    }

    private static bool IsMultiTenant(ClaimsPrincipal user)
    {
        // Both sides are lowered, so "MultiTenant", "multitenant" and "MULTITENANT" all match.
        return user.HasClaim(c => c.Type == "TenantMode" && c.Value.ToLower() == "MultiTenant".ToLower());
    }
}

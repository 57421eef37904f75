/*
 * Shows the account area of the header through AuthorizeView, which picks one of two templates
 * from the current authentication state. Signed-in users get a menu opened by their avatar. The
 * menu holds a person card filled from the FullName, AvatarUri and JobTitle claims, then Account,
 * an optional My Tenant entry, and Logout. Anonymous users get Login and Register chips instead.
 * Every link is a plain Href navigation, and the claims are read again each time the template
 * renders.
 */
using System.Linq;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Authorization;
using Microsoft.AspNetCore.Components.Rendering;
using MudBlazor;
using LorraDex.AppResources;
using LorraDex.BlazorPlate.Extensions;

namespace LorraDex.BlazorPlate.Shared;
public class LoginLinks : ComponentBase
{
    [Inject]
    NavigationManager NavigationManager { get; set; }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<AuthorizeView>(0);
        // The Authorized template receives the authentication state as its context, so all claim
        // lookups below use context.User.
        builder.AddAttribute(1, "Authorized", (RenderFragment<AuthenticationState>)(context => authorizedBuilder =>
        {
            // The first claim of this type wins. A missing claim gives null, which leads to the
            // default image.
            string avatarUri = context.User.Claims.FirstOrDefault(c => c.Type == "AvatarUri")?.Value;
            // This string is built on every render, even when the My Tenant entry is not shown. It
            // appends whatever GetSubDomain returns, without changing it.
            string editMyTenantHref = "/account/editMyTenant/" + NavigationManager.GetSubDomain();

            authorizedBuilder.OpenComponent<MudMenu>(2);
            authorizedBuilder.AddAttribute(3, "AnchorOrigin", Origin.BottomLeft);
            authorizedBuilder.AddAttribute(4, "Dense", true);
            authorizedBuilder.AddAttribute(5, "Class", "mt-1 ml-4");
            authorizedBuilder.AddAttribute(6, "ActivatorContent", (RenderFragment)(activatorBuilder =>
            {
                // A blank or whitespace avatar claim is treated the same as a missing one, and the
                // menu button shows "/user.png".
                if (!string.IsNullOrWhiteSpace(avatarUri))
                {
                    activatorBuilder.OpenComponent<MudAvatar>(7);
                    activatorBuilder.AddAttribute(8, "ChildContent", (RenderFragment)(avatarBuilder =>
                    {
                        avatarBuilder.OpenComponent<MudImage>(9);
                        avatarBuilder.AddAttribute(10, "Src", avatarUri);
                        avatarBuilder.CloseComponent();
                    }));
                    activatorBuilder.CloseComponent();
                }
                else
                {
                    activatorBuilder.OpenComponent<MudAvatar>(11);
                    activatorBuilder.AddAttribute(12, "ChildContent", (RenderFragment)(avatarBuilder =>
                    {
                        avatarBuilder.OpenComponent<MudImage>(13);
                        avatarBuilder.AddAttribute(14, "Src", "/user.png");
                        avatarBuilder.CloseComponent();
                    }));
                    activatorBuilder.CloseComponent();
                }
            }));
            authorizedBuilder.AddAttribute(15, "ChildContent", (RenderFragment)(menuBuilder =>
            {
                menuBuilder.OpenComponent<PersonCard>(16);
                // A missing FullName or JobTitle claim passes null to PersonCard, and the card has
                // to cope with that.
                menuBuilder.AddAttribute(17, "FullName", context.User.Claims.FirstOrDefault(c => c.Type == "FullName")?.Value);
                menuBuilder.AddAttribute(18, "AvatarUri", avatarUri);
                menuBuilder.AddAttribute(19, "JobTitle", context.User.Claims.FirstOrDefault(c => c.Type == "JobTitle")?.Value);
                menuBuilder.AddAttribute(20, "Class", "mt-n2");
                menuBuilder.CloseComponent();
                menuBuilder.AddMarkupContent(21, "\r\n                ");
                menuBuilder.OpenComponent<MudDivider>(22);
                menuBuilder.AddAttribute(23, "Class", "mb-2");
                menuBuilder.CloseComponent();
                menuBuilder.AddMarkupContent(24, "\r\n                ");
                menuBuilder.OpenComponent<MudListItem<string>>(25);
                menuBuilder.AddAttribute(26, "Text", Resource.Account);
                menuBuilder.AddAttribute(27, "Icon", Icons.Material.Outlined.Person);
                menuBuilder.AddAttribute(28, "Href", "/account/manage/index");
                menuBuilder.CloseComponent();

                // Both sides are lowercased, so "multitenant", "MultiTenant" and "MULTITENANT" all
                // count as multi-tenant mode.
                bool isMultiTenant = context.User.HasClaim(c => c.Type == "TenantMode" && c.Value.ToLower() == "MultiTenant".ToLower());
                bool isSuperAdmin = context.User.HasClaim(c => c.Type == "IsSuperAdmin" && c.Value.ToLower() == "true");

                // My Tenant appears only for a super admin in multi-tenant mode who is not a host
                // user. For example, a host super admin with IsHostUser "True" does not see it.
                if (isMultiTenant && isSuperAdmin && !context.User.HasClaim(c => c.Type == "IsHostUser" && c.Value.ToLower() == "true"))
                {
                    menuBuilder.OpenComponent<MudListItem<string>>(29);
                    menuBuilder.AddAttribute(30, "Text", Resource.My_Tenant);
                    menuBuilder.AddAttribute(31, "Icon", Icons.Material.Outlined.Shop);
                    menuBuilder.AddAttribute(32, "Href", editMyTenantHref);
                    menuBuilder.CloseComponent();
                }

                menuBuilder.OpenComponent<MudListItem<string>>(33);
                menuBuilder.AddAttribute(34, "Text", Resource.Logout);
                menuBuilder.AddAttribute(35, "Icon", Icons.Material.Filled.Login);
                // Logout is reached by navigating to a page, not through a click handler in this
                // component.
                menuBuilder.AddAttribute(36, "Href", "/account/Logout");
                menuBuilder.CloseComponent();
            }));
            authorizedBuilder.CloseComponent();
        }));
        // The anonymous template ignores its context and always renders the same two chips.
        builder.AddAttribute(37, "NotAuthorized", (RenderFragment<AuthenticationState>)(context => notAuthorizedBuilder =>
        {
            // The Href turns the chip into a link to the login page, and the chip's text comes
            // from the localised resource.
            notAuthorizedBuilder.OpenComponent<MudChip<string>>(38);
            notAuthorizedBuilder.AddAttribute(39, "Href", "/account/login");
            notAuthorizedBuilder.AddAttribute(40, "Icon", Icons.Material.Filled.Login);
            notAuthorizedBuilder.AddAttribute(41, "Color", Color.Info);
            notAuthorizedBuilder.AddAttribute(42, "ChildContent", (RenderFragment)(chipBuilder =>
            {
                chipBuilder.AddContent(43, Resource.Login);
            }));
            notAuthorizedBuilder.CloseComponent();
            notAuthorizedBuilder.AddMarkupContent(44, "\r\n        ");
            notAuthorizedBuilder.OpenComponent<MudChip<string>>(45);
            // Registration uses the same chip pattern, with a success colour so it stands apart
            // from Login.
            notAuthorizedBuilder.AddAttribute(46, "Href", "/account/register");
            notAuthorizedBuilder.AddAttribute(47, "Icon", Icons.Material.Filled.PersonAdd);
            notAuthorizedBuilder.AddAttribute(48, "Color", Color.Success);
            notAuthorizedBuilder.AddAttribute(49, "ChildContent", (RenderFragment)(chipBuilder =>
            {
                chipBuilder.AddContent(50, Resource.Register);
            }));
            notAuthorizedBuilder.CloseComponent();
        }));
        builder.CloseComponent();
    }
}

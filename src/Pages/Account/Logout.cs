/*
 * Signs the user out as soon as the page initialises, then sends the browser to the login page.
 * Meanwhile it shows a please-wait message above placeholder skeleton blocks. The shared overlay
 * flag is raised just before the awaited sign-out and lowered right after it, before navigating,
 * so the overlay covers only the sign-out call. The markup is fixed and reads no component state.
 */
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using LorraDex.BlazorPlate.Contracts.Consumers;
using LorraDex.BlazorPlate.Contracts.Helpers;
using LorraDex.BlazorPlate.Contracts.Services;

namespace LorraDex.BlazorPlate.Pages.Account;

// The account frame, not the admin one, so signing out never passes through the admin frame's
// not-authorised redirect, which would keep this address as the page to return to.
[Layout(typeof(Shared.AccountLayout))]
[Route("/account/logout")]
public class Logout : ComponentBase
{
    [Inject]
    IAuthenticationService? AuthenticationService { get; set; }

    [Inject]
    IAppStateManager? AppStateManager { get; set; }

    [Inject]
    IAccountsClient? AccountsClient { get; set; }

    [Inject]
    NavigationManager? NavigationManager { get; set; }

    /// <summary>
    /// If Logout throws, the lines after it do not run: the overlay flag stays true and no
    /// navigation happens, since nothing here catches the exception.
    /// </summary>
    protected override async Task OnInitializedAsync()
    {
        AppStateManager!.OverlayVisible = true;
        await AuthenticationService!.Logout();
        AppStateManager!.OverlayVisible = false;
        // forceLoad false keeps this a client-side move without a page reload. replace false
        // pushes a new history entry, so going back returns to this address and runs the sign-out
        // again.
        NavigationManager!.NavigateTo("/account/login", false, false);

    }

    /// <summary>
    /// Blazor renders this once the awaited sign-out yields, so it is what the user sees during
    /// sign-out. Each sequence number marks a fixed position for the renderer's diff, so numbers
    /// must stay unique and ascending when markup is edited.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<MudBlazor.MudChip<string>>(0);
        builder.AddAttribute(1, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder2) => {
            __builder2.AddContent(2, LorraDex.AppResources.Resource.Please_wait_while_we_securely_deauthenticate_your_session_and_sign_you_out_from_our_app);
        }
        ));
        builder.CloseComponent();
        builder.AddMarkupContent(3, "\r\n");
        builder.OpenComponent<MudBlazor.MudSkeleton>(4);
        builder.AddAttribute(5, "SkeletonType", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<MudBlazor.SkeletonType>(MudBlazor.SkeletonType.Rectangle));
        builder.AddAttribute(6, "Height", "200px");
        builder.CloseComponent();
        builder.AddMarkupContent(7, "\r\n");
        // Three text-line placeholders whose widths step from 30% through 80% to 100%.
        builder.OpenComponent<MudBlazor.MudCardContent>(8);
        builder.AddAttribute(9, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder2) => {
            __builder2.OpenComponent<MudBlazor.MudSkeleton>(10);
            __builder2.AddAttribute(11, "Width", "30%");
            __builder2.AddAttribute(12, "Height", "42px;");
            __builder2.CloseComponent();
            __builder2.AddMarkupContent(13, "\r\n    ");
            __builder2.OpenComponent<MudBlazor.MudSkeleton>(14);
            __builder2.AddAttribute(15, "Width", "80%");
            __builder2.CloseComponent();
            __builder2.AddMarkupContent(16, "\r\n    ");
            __builder2.OpenComponent<MudBlazor.MudSkeleton>(17);
            __builder2.AddAttribute(18, "Width", "100%");
            __builder2.CloseComponent();
        }
        ));
        builder.CloseComponent();
        builder.AddMarkupContent(19, "\r\n");
        // Two fixed-size placeholders in the card's action row.
        builder.OpenComponent<MudBlazor.MudCardActions>(20);
        builder.AddAttribute(21, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder2) => {
            __builder2.OpenComponent<MudBlazor.MudSkeleton>(22);
            __builder2.AddAttribute(23, "Width", "64px");
            __builder2.AddAttribute(24, "Height", "40px");
            __builder2.AddAttribute(25, "Class", "ml-2");
            __builder2.CloseComponent();
            __builder2.AddMarkupContent(26, "\r\n    ");
            __builder2.OpenComponent<MudBlazor.MudSkeleton>(27);
            __builder2.AddAttribute(28, "Width", "105px");
            __builder2.AddAttribute(29, "Height", "40px");
            __builder2.AddAttribute(30, "Class", "ml-3");
            __builder2.CloseComponent();
        }
        ));
        builder.CloseComponent();

    }
}

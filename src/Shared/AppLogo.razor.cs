/*
 * Renders the application logo as a link to the root page, choosing between a tenant-specific
 * image and a bundled one. During initialisation it requests company information only when there
 * is a subdomain and the user is authenticated, and it keeps the returned logo string. Rendering
 * embeds that string as base64 JPEG data, or otherwise picks the grey or black bundled image
 * according to IsDarkMode.
 */
using LorraDex.BlazorPlate.Consumers.General.Company;
using LorraDex.BlazorPlate.Extensions;
using LorraDex.BlazorPlate.Models.General;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Authorization;
using Microsoft.AspNetCore.Components.Rendering;
using MudBlazor;

namespace LorraDex.BlazorPlate.Shared;

public class AppLogo : ComponentBase
{
    [Parameter] public bool IsDarkMode { get; set; }

    [Inject] ICompanyInformationClient CompanyInformationClient { get; set; }
    [Inject] NavigationManager NavigationManager { get; set; }
    [Inject] AuthenticationStateProvider AuthenticationStateProvider { get; set; }

    /// <summary>
    /// Stays null unless the company lookup succeeds with data, so anonymous users, requests
    /// without a subdomain and failed lookups all render the default images.
    /// </summary>
    private string customLogo;

    protected override async Task OnInitializedAsync()
    {
        var subDomain = NavigationManager.GetSubDomain();
        var authStateCurrentUser = (await AuthenticationStateProvider.GetAuthenticationStateAsync()).User;

        if (!string.IsNullOrEmpty(subDomain) && authStateCurrentUser.Identity.IsAuthenticated)
        {
            var result = await CompanyInformationClient.GetCompanyInformation();

            // A failed result or missing data is ignored without any message, leaving the default
            // logo in place.
            if (result.Success && result.Data != null)
            {
                customLogo = result.Data.Logo;
            }
        }
    }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<MudLink>(0);
        builder.AddAttribute(1, "Href", "/");
        builder.AddAttribute(2, "ChildContent", (RenderFragment)(link =>
        {
            link.OpenComponent<MudHidden>(0);
            link.AddAttribute(1, "Invert", true);
            link.AddAttribute(2, "Breakpoint", Breakpoint.Always);
            link.AddAttribute(3, "ChildContent", (RenderFragment)(hidden =>
            {
                // The data URI always declares image/jpeg, and the stored logo string is appended
                // unchanged as its base64 payload.
                var logoSource = !string.IsNullOrEmpty(customLogo)
                    ? "data:image/jpeg;base64," + customLogo
                    : IsDarkMode ? "images/LorradexLoogoGrey.png" : "images/LorraDexLogoBlack.png";

                hidden.OpenElement(0, "img");
                hidden.AddAttribute(1, "height", "36");
                hidden.AddAttribute(2, "width", "240");
                hidden.AddAttribute(3, "src", logoSource);
                hidden.CloseElement();
            }));
            link.CloseComponent();
        }));
        builder.CloseComponent();
    }
}

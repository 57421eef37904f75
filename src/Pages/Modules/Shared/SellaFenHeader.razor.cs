/*
 * Blazor header component that loads a company logo at startup and exposes a two-way bindable
 * ToggleOn flag whose changes are reported to the parent through ToggleOnChanged.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Authorization;
using LorraDex.BlazorPlate.Consumers.General.Company;
using LorraDex.BlazorPlate.Extensions;
using LorraDex.BlazorPlate.Models;

namespace LorraDex.BlazorPlate.Pages.Modules.Shared;

public partial class SellaFenHeader
{
    [Parameter]
    public bool ToggleOn { get; set; }

    [Parameter]
    public EventCallback<bool> ToggleOnChanged { get; set; }

    [Inject] ICompanyInformationClient CompanyInformationClient { get; set; }
    [Inject] NavigationManager NavigationManager { get; set; }
    [Inject] AuthenticationStateProvider AuthenticationStateProvider { get; set; }

    private string customLogo;

    protected override async Task OnInitializedAsync()
    {
        var subDomain = NavigationManager.GetSubDomain();
        var state = await AuthenticationStateProvider.GetAuthenticationStateAsync();
        var user = state.User;

        // The logo is fetched only when there is a subdomain and the user is signed in; otherwise
        // customLogo stays null.
        if (!string.IsNullOrEmpty(subDomain) && user.Identity.IsAuthenticated)
        {
            var result = await CompanyInformationClient.GetCompanyInformation();
            if (result.Success)
            {
                if (result.Data != null)
                {
                    customLogo = result.Data.Logo;
                }
            }
        }
    }

    private async Task OnToggleClick()
    {
        await Toggle();
    }

    private async Task Toggle(bool? value = null)
    {
        // A null value flips the current state, so ToggleOn false becomes true, while
        // Toggle(false) forces false.
        var toggleState = value is null ? !ToggleOn : value.Value;

        // The parent is notified only on a real change.
        if (ToggleOn != toggleState)
        {
            ToggleOn = toggleState;
            await ToggleOnChanged.InvokeAsync(ToggleOn);
        }
    }
}

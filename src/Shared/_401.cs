using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Authorization;
using Microsoft.AspNetCore.Components.Rendering;
using MudBlazor;
using LorraDex.BlazorPlate.Contracts.Providers;

namespace LorraDex.BlazorPlate.Shared;

/// <summary>
/// Shown where the user may not go. An anonymous user, or any user when
/// RedirectToLoginIfUserNotAuthorized is set, is sent to the login page, which returns to
/// ReturnUrl after signing in; everyone else reads a not-authorised message.
/// </summary>
public class _401 : ComponentBase
{
    [Parameter] public bool RedirectToLoginIfUserNotAuthenticated { get; set; }
    [Parameter] public bool RedirectToLoginIfUserNotAuthorized { get; set; }
    [Parameter] public string ReturnUrl { get; set; }

    [CascadingParameter] private Task<AuthenticationState> AuthenticationState { get; set; }
    [Inject] private IReturnUrlProvider ReturnUrlProvider { get; set; }
    [Inject] private NavigationManager NavigationManager { get; set; }

    private bool _redirecting = true;

    protected override async Task OnInitializedAsync()
    {
        var user = (await AuthenticationState).User;
        var authenticated = user.Identity?.IsAuthenticated == true;
        if (authenticated ? RedirectToLoginIfUserNotAuthorized : RedirectToLoginIfUserNotAuthenticated)
        {
            await ReturnUrlProvider.SetReturnUrl(ReturnUrl ?? string.Empty);
            NavigationManager.NavigateTo("/account/login");
            return;
        }
        _redirecting = false;
    }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        if (_redirecting)
            return;
        builder.OpenComponent<MudAlert>(0);
        builder.AddAttribute(1, "Severity", Severity.Error);
        builder.AddAttribute(2, "Class", "ma-4");
        builder.AddAttribute(3, "ChildContent", (RenderFragment)(alert =>
            alert.AddContent(4, "You are not authorised to view this page.")));
        builder.CloseComponent();
    }
}

/*
 * Renders, without Razor markup, a page inside the account layout that confirms an email change.
 * It shows a localized h4 heading, then a justified paragraph that thanks the user and offers a
 * link to the login page. The content is built in RenderFragment delegates that are passed as
 * ChildContent to MudText components, and the link's click calls RedirectToLogin.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using MudBlazor;
using LorraDex.AppResources;
using LorraDex.BlazorPlate.Shared;

namespace LorraDex.BlazorPlate.Pages.Account.Manage;

[Layout(typeof(AccountLayout))]
[Route("/account/manage/EmailChangeConfirmed")]
public class EmailChangeConfirmed : ComponentBase
{
    [Parameter]
    public string ReturnUrl { get; set; }

    [Inject]
    private NavigationManager NavigationManager { get; set; } = default!;


    /// <summary>
    /// Navigates through the Blazor router without a full page reload, and the relative path is
    /// resolved against the app's base URI.
    /// </summary>
    private void RedirectToLogin()
    {
        NavigationManager.NavigateTo("account/login", forceLoad: false);
    }

    /// <summary>
    /// Sequence numbers are fixed per call site so the diffing can match frames between renders,
    /// and they stay distinct across the nested fragments too.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        RenderFragment headingContent = heading =>
        {
            heading.AddContent(4, Resource.Email_Confirmed);
        };

        builder.OpenComponent<MudText>(0);
        builder.AddAttribute(1, "Typo", Typo.h4);
        builder.AddAttribute(2, "GutterBottom", true);
        builder.AddAttribute(3, "ChildContent", headingContent);
        builder.CloseComponent();
        builder.AddMarkupContent(5, "\r\n");

        RenderFragment linkContent = link =>
        {
            link.AddContent(18, Resource.here);
        };

        RenderFragment messageContent = message =>
        {
            message.AddContent(10, Resource.Thank_you_for_confirming_your_email);
            message.AddContent(11, " ");
            message.AddContent(12, Resource.Click);
            message.AddContent(13, " ");
            message.OpenComponent<MudLink>(14);
            // The no-op href gives anchor styling while keeping the browser from navigating, so
            // navigation is left to OnClick.
            message.AddAttribute(15, "Href", "javascript:void(0)");
            // Passing this as the receiver makes the component re-render after the handler runs.
            message.AddAttribute(16, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, RedirectToLogin));
            message.AddAttribute(17, "ChildContent", linkContent);
            message.CloseComponent();
            message.AddContent(19, " ");
            message.AddContent(20, Resource.to_login);
            message.AddMarkupContent(21, ".\r\n");
        };

        builder.OpenComponent<MudText>(6);
        builder.AddAttribute(7, "Typo", Typo.body2);
        builder.AddAttribute(8, "Style", "text-align:justify");
        builder.AddAttribute(9, "ChildContent", messageContent);
        builder.CloseComponent();
    }
}

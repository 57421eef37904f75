/*
 * Renders an email-confirmation page inside the account layout: a heading, then a justified
 * paragraph assembled from localized resource strings with an inline link that sends the user to
 * the login page. The render tree is built by hand, and the link's Href does nothing, so
 * navigation happens only through the click handler.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using MudBlazor;
using LorraDex.AppResources;
using Resource = LorraDex.AppResources.Resource;

namespace LorraDex.BlazorPlate.Pages.Account
{
    [Layout(typeof(Shared.AccountLayout))]
    [Route("/account/EmailConfirmed")]
    public class EmailConfirmed : ComponentBase
    {
        [Parameter]
        public string ReturnUrl { get; set; }

        [Inject]
        private NavigationManager NavigationManager { get; set; }

        private void RedirectToLogin()
        {
            // The relative path is resolved against the app's base URI by NavigationManager.
            NavigationManager.NavigateTo("account/login");
        }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // Sequence numbers 0–21 must stay unique and constant across renders so Blazor's
            // diffing can match frames, so keep them fixed when editing.
            builder.OpenComponent<MudText>(0);
            builder.AddAttribute(1, "Typo", Typo.h4);
            builder.AddAttribute(2, "GutterBottom", true);
            builder.AddAttribute(3, "ChildContent", (RenderFragment)(title =>
            {
                title.AddContent(4, Resource.Email_Confirmed);
            }));
            builder.CloseComponent();
            builder.AddMarkupContent(5, "\r\n");

            builder.OpenComponent<MudText>(6);
            builder.AddAttribute(7, "Typo", Typo.body2);
            builder.AddAttribute(8, "Style", "text-align:justify");
            builder.AddAttribute(9, "ChildContent", (RenderFragment)(message =>
            {
                message.AddContent(10, Resource.Thank_you_for_confirming_your_email);
                // Spaces are separate content frames so the localized fragments don't run
                // together.
                message.AddContent(11, " ");
                message.AddContent(12, Resource.Click);
                message.AddContent(13, " ");
                message.OpenComponent<MudLink>(14);
                message.AddAttribute(15, "Href", "javascript:void(0)");
                message.AddAttribute(16, "OnClick",
                    EventCallback.Factory.Create<MouseEventArgs>(this, RedirectToLogin));
                message.AddAttribute(17, "ChildContent", (RenderFragment)(link =>
                {
                    link.AddContent(18, Resource.here);
                }));
                message.CloseComponent();
                message.AddContent(19, " ");
                message.AddContent(20, Resource.to_login);
                message.AddMarkupContent(21, ".\r\n");
            }));
            builder.CloseComponent();
        }
    }
}

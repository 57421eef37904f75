/*
 * Lays out the landing pages using MudBlazor. It places the theme, popover, dialog and snackbar
 * providers first, then an app bar with a brand image linking to "/" and an "Installation" title.
 * The main content area holds a global spinner followed by the routed page Body. The spinner's
 * visibility comes from the shared app state manager: the layout subscribes to its
 * LoaderOverlayChanged event on initialisation, re-renders when the event fires, and unsubscribes
 * on disposal.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using MudBlazor;
using LorraDex.BlazorPlate.Contracts.Helpers;

namespace LorraDex.BlazorPlate.Shared;
/// <summary>
/// IDisposable is needed so the handler can be removed from the app state manager. Otherwise the
/// manager would keep a reference to this layout and go on calling StateHasChanged on it after it
/// has been torn down.
/// </summary>
public class LandingPageLayout : LayoutComponentBase, IDisposable
{
    [Inject] private IAppStateManager AppStateManager { get; set; }

    // The loading bar reads OverlayVisible at render time, so a change to it re-renders the layout.
    protected override void OnInitialized() => AppStateManager.LoaderOverlayChanged += Refresh;

    /// <summary>
    /// The sender and event arguments are ignored, because the new visibility is read from
    /// AppStateManager during the next render.
    /// </summary>
    private void Refresh(object sender, EventArgs e) => StateHasChanged();

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<MudThemeProvider>(0);
        builder.CloseComponent();
        // The region gives the popover provider its own sequence-number scope, so its sequence 0
        // does not collide with the theme provider's 0 at the outer level.
        builder.OpenRegion(1000);
        builder.OpenComponent<MudPopoverProvider>(0);
        builder.CloseComponent();
        builder.CloseRegion();
        builder.AddMarkupContent(1, "\r\n");
        builder.OpenComponent<MudDialogProvider>(2);
        builder.CloseComponent();
        builder.AddMarkupContent(3, "\r\n");
        builder.OpenComponent<MudSnackbarProvider>(4);
        builder.CloseComponent();
        builder.AddMarkupContent(5, "\r\n");
        builder.OpenComponent<MudLayout>(6);
        builder.AddAttribute(7, "ChildContent", (RenderFragment)(layoutBuilder =>
        {
            layoutBuilder.OpenComponent<MudAppBar>(8);
            layoutBuilder.AddAttribute(9, "ChildContent", (RenderFragment)(appBarBuilder =>
            {
                appBarBuilder.OpenComponent<MudLink>(10);
                appBarBuilder.AddAttribute(11, "Href", "/");
                appBarBuilder.AddAttribute(12, "ChildContent", (RenderFragment)(linkBuilder =>
                {
                    // The brand image is a fixed 36 by 36 markup fragment and takes no parameters.
                    linkBuilder.AddMarkupContent(13, "<img height=\"36\" width=\"36\" src=\"/brand.svg\">");
                }));
                appBarBuilder.CloseComponent();
                appBarBuilder.AddMarkupContent(14, "\r\n        ");
                appBarBuilder.OpenComponent<MudText>(15);
                appBarBuilder.AddAttribute(16, "Typo", Typo.h6);
                appBarBuilder.AddAttribute(17, "Class", "ml-4");
                appBarBuilder.AddAttribute(18, "Style", "letter-spacing: .5rem; font-weight: 300; margin-left: 12px; font-size: 24px; user-select: none;");
                appBarBuilder.AddAttribute(19, "ChildContent", (RenderFragment)(textBuilder =>
                {
                    textBuilder.AddContent(20, "Installation");
                }));
                appBarBuilder.CloseComponent();
                appBarBuilder.AddMarkupContent(21, "\r\n        ");
                appBarBuilder.OpenComponent<MudSpacer>(22);
                appBarBuilder.CloseComponent();
            }));
            layoutBuilder.CloseComponent();
            layoutBuilder.AddMarkupContent(23, "\r\n    ");
            layoutBuilder.OpenComponent<MudMainContent>(24);
            layoutBuilder.AddAttribute(25, "ChildContent", (RenderFragment)(mainBuilder =>
            {
                mainBuilder.OpenComponent<MudContainer>(26);
                mainBuilder.AddAttribute(27, "MaxWidth", MaxWidth.False);
                mainBuilder.AddAttribute(28, "ChildContent", (RenderFragment)(containerBuilder =>
                {
                    containerBuilder.OpenComponent<GlobalSpinner>(29);
                    // OverlayVisible is read fresh on every render, which is why the Refresh
                    // handler only has to trigger a render.
                    containerBuilder.AddAttribute(32, "Visible", AppStateManager.OverlayVisible);
                    containerBuilder.CloseComponent();
                    containerBuilder.AddMarkupContent(30, "\r\n            ");
                    // Body is the page content supplied by the router. It follows the spinner
                    // inside the same full-width container.
                    containerBuilder.AddContent(31, Body);
                }));
                mainBuilder.CloseComponent();
            }));
            layoutBuilder.CloseComponent();
        }));
        builder.CloseComponent();
    }

    /// <summary>
    /// This must detach exactly the same delegate that OnInitialized attached, so the subscription
    /// does not outlive the component.
    /// </summary>
    public void Dispose() => AppStateManager.LoaderOverlayChanged -= Refresh;
}

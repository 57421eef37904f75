/*
 * Shows a MudBlazor overlay with a spinning progress indicator and a Cancel chip while the parent
 * sets OverlayVisible to true. The render tree is built by hand rather than from markup. Clicking
 * the chip only sets IsCancellationRequested on the injected app state manager; any code that
 * reads that flag decides what to do next.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using MudBlazor;
using LorraDex.AppResources;
using LorraDex.BlazorPlate.Contracts.Helpers;

namespace LorraDex.BlazorPlate.Shared;

public class AppOverlay : ComponentBase
{
    private const string CancelIcon = Icons.Material.Filled.Cancel;

    [Inject]
    public IAppStateManager AppStateManager { get; set; }

    [Parameter]
    public bool OverlayVisible { get; set; } = false;

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // Sequence numbers are fixed literals so Blazor's diffing can match each frame across
        // renders.
        builder.OpenComponent<MudOverlay>(0);
        builder.AddAttribute(1, "Visible", OverlayVisible);
        builder.AddAttribute(2, "DarkBackground", false);
        builder.AddAttribute(3, "Style", "z-index: 99999");
        builder.AddAttribute(4, "Absolute", true);
        // The method group becomes the overlay's content, so RenderOverlayContent runs whenever
        // the overlay renders its children.
        builder.AddAttribute(5, "ChildContent", (RenderFragment)RenderOverlayContent);
        builder.CloseComponent();
    }

    /// <summary>
    /// Both grids are fixed near the top centre: the spinner sits at 47.1% just left of the chip at
    /// 50%. The chip grid's z-index of 999999 is above the overlay's 99999, which keeps the chip
    /// clickable over it.
    /// </summary>
    private void RenderOverlayContent(RenderTreeBuilder builder)
    {
        builder.OpenComponent<MudGrid>(6);
        builder.AddAttribute(7, "Style", "position: fixed; top: 2%; left: 50%; z-index: 999999");
        builder.AddAttribute(8, "ChildContent", (RenderFragment)(grid =>
        {
            grid.OpenComponent<MudItem>(9);
            grid.AddAttribute(10, "ChildContent", (RenderFragment)(item =>
            {
                item.OpenComponent<MudChip<string>>(11);
                item.AddAttribute(12, "Color", Color.Surface);
                // Passing this as receiver makes Blazor re-render this component after the click.
                item.AddAttribute(13, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, RequestCancellation));
                item.AddAttribute(14, "Icon", CancelIcon);
                item.AddAttribute(15, "ChildContent", (RenderFragment)(chip => chip.AddContent(16, Resource.Cancel)));
                item.CloseComponent();
            }));
            grid.CloseComponent();
        }));
        builder.CloseComponent();
        builder.AddMarkupContent(17, "\r\n    ");
        builder.OpenComponent<MudGrid>(18);
        builder.AddAttribute(19, "Style", "position: fixed; top: 2%; left: 47.1%;");
        builder.AddAttribute(20, "ChildContent", (RenderFragment)(grid =>
        {
            grid.OpenComponent<MudItem>(21);
            grid.AddAttribute(22, "ChildContent", (RenderFragment)(item =>
            {
                item.OpenComponent<MudProgressCircular>(23);
                item.AddAttribute(24, "Color", Color.Secondary);
                item.AddAttribute(25, "Indeterminate", true);
                item.CloseComponent();
            }));
            grid.CloseComponent();
        }));
        builder.CloseComponent();
    }

    /// <summary>
    /// Only raises the shared flag; nothing here clears it or hides the overlay.
    /// </summary>
    private void RequestCancellation()
    {
        AppStateManager.IsCancellationRequested = true;
    }
}

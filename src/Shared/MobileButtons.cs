/*
 * Renders a full-width row of four icon buttons that only appears on screens narrower than the
 * small breakpoint. Three of the buttons open external pages through the injected navigation
 * service. The fourth is a toggle bound to the shared app state's PlayAudio flag. The toggle reads
 * that flag on every render for its state and title, and writes changes back through
 * OnSoundToggledChanged. Both services are injected by the framework before the first render, and
 * BuildRenderTree uses them directly.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using MudBlazor;
using LorraDex.AppResources;
using LorraDex.BlazorPlate.Contracts.Helpers;
using LorraDex.BlazorPlate.Services;

namespace LorraDex.BlazorPlate.Shared;

public class MobileButtons : ComponentBase
{
    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
    #pragma warning disable 1998
        __builder.OpenComponent<MudHidden>(0);
        // MudHidden hides its content when the screen matches SmAndUp, so this row shows only on
        // extra-small screens.
        __builder.AddAttribute(1, "Breakpoint", Breakpoint.SmAndUp);
        __builder.AddAttribute(2, "ChildContent", (RenderFragment)(__builder2 =>
        {
            __builder2.OpenComponent<MudGrid>(3);
            // Zero spacing removes the gutters between grid items, so the four buttons sit edge to
            // edge.
            __builder2.AddAttribute(4, "Spacing", 0);
            __builder2.AddAttribute(5, "ChildContent", (RenderFragment)(__builder3 =>
            {
                __builder3.OpenComponent<MudItem>(6);
                // Each item takes 3 of the grid's 12 columns, and 4 × 3 = 12 fills exactly one
                // row; changing the count of items or their width can wrap the row.
                __builder3.AddAttribute(7, "xs", 3);
                __builder3.AddAttribute(8, "ChildContent", (RenderFragment)(__builder4 =>
                {
                    __builder4.OpenComponent<MudTooltip>(9);
                    __builder4.AddAttribute(10, "Placement", Placement.Top);
                    __builder4.AddAttribute(11, "Text", "Official YouTube Channel");
                    // The tooltip waits 1000 ms before showing, so quick taps do not flash it; the
                    // literal is a double to match the tooltip's Delay type.
                    __builder4.AddAttribute(12, "Delay", 1000.0);
                    __builder4.AddAttribute(13, "ChildContent", (RenderFragment)(__builder5 =>
                    {
                        __builder5.OpenComponent<MudIconButton>(14);
                        // This button and the other two link buttons all pass the same true flag
                        // to NavigateToUrlAsync.
                        __builder5.AddAttribute(15, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, (MouseEventArgs e) => NavigationService.NavigateToUrlAsync("https://www.youtube.com/watch?v=VIDEO_ID&list=PLAYLIST_ID", true)));
                        __builder5.AddAttribute(16, "Color", Color.Warning);
                        __builder5.AddAttribute(17, "Size", Size.Medium);
                        __builder5.AddAttribute(18, "Icon", Icons.Material.Filled.Tv);
                        __builder5.CloseComponent();
                    }));
                    __builder4.CloseComponent();
                }));
                __builder3.CloseComponent();
                __builder3.AddMarkupContent(19, "\r\n        ");
                __builder3.OpenComponent<MudItem>(20);
                __builder3.AddAttribute(21, "xs", 3);
                __builder3.AddAttribute(22, "ChildContent", (RenderFragment)(__builder4 =>
                {
                    __builder4.OpenComponent<MudIconButton>(23);
                    // Unlike its neighbours, this button has no tooltip wrapper, so it shows no
                    // hover text.
                    __builder4.AddAttribute(24, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, () => NavigationService.NavigateToUrlAsync("https://webapi.example/swagger/index.html", true)));
                    __builder4.AddAttribute(25, "Color", Color.Success);
                    __builder4.AddAttribute(26, "Size", Size.Medium);
                    __builder4.AddAttribute(27, "Icon", Icons.Material.Filled.Api);
                    __builder4.CloseComponent();
                }));
                __builder3.CloseComponent();
                __builder3.AddMarkupContent(28, "\r\n        ");
                __builder3.OpenComponent<MudItem>(29);
                __builder3.AddAttribute(30, "xs", 3);
                __builder3.AddAttribute(31, "ChildContent", (RenderFragment)(__builder4 =>
                {
                    __builder4.OpenComponent<MudToggleIconButton>(32);
                    // Toggled is only a one-way value taken from PlayAudio at render time;
                    // ToggledChanged below is what carries the user's change back into the state.
                    __builder4.AddAttribute(33, "Toggled", AppStateManager.PlayAudio);
                    // An EventCallback created with this as receiver re-renders the component
                    // after the handler runs, so the icon, colour and title refresh once PlayAudio
                    // changes.
                    __builder4.AddAttribute(34, "ToggledChanged", EventCallback.Factory.Create<bool>(this, OnSoundToggledChanged));
                    __builder4.AddAttribute(35, "Icon", Icons.Material.Outlined.PlayCircle);
                    __builder4.AddAttribute(36, "Color", Color.Info);
                    // The title follows the state: Play while off, Stop while on.
                    __builder4.AddAttribute(37, "title", AppStateManager.PlayAudio ? Resource.Stop : Resource.Play);
                    __builder4.AddAttribute(38, "ToggledIcon", Icons.Material.Outlined.StopCircle);
                    __builder4.AddAttribute(39, "ToggledColor", Color.Secondary);
                    __builder4.CloseComponent();
                }));
                __builder3.CloseComponent();
                __builder3.AddMarkupContent(41, "\r\n        ");
                __builder3.OpenComponent<MudItem>(42);
                __builder3.AddAttribute(43, "xs", 3);
                __builder3.AddAttribute(44, "ChildContent", (RenderFragment)(__builder4 =>
                {
                    __builder4.OpenComponent<MudTooltip>(45);
                    __builder4.AddAttribute(46, "Text", Resource.Buy_Now);
                    __builder4.AddAttribute(47, "Delay", 1000.0);
                    __builder4.AddAttribute(48, "ChildContent", (RenderFragment)(__builder5 =>
                    {
                        __builder5.OpenComponent<MudIconButton>(49);
                        __builder5.AddAttribute(50, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, () => NavigationService.NavigateToUrlAsync("https://product.example/pricing", true)));
                        __builder5.AddAttribute(51, "Color", Color.Primary);
                        __builder5.AddAttribute(52, "Size", Size.Medium);
                        // The Icon value is raw SVG path markup, not a named icon constant;
                        // MudBlazor draws it the same way as its built-in icons.
                        __builder5.AddAttribute(53, "Icon", "<path d=\"M0 0h24v24H0V0z\" fill=\"none\"/><path d=\"M15.55 13c.75 0 1.41-.41 1.75-1.03l3.58-6.49c.37-.66-.11-1.48-.87-1.48H5.21l-.94-2H1v2h2l3.6 7.59-1.35 2.44C4.52 15.37 5.48 17 7 17h12v-2H7l1.1-2h7.45zM6.16 6h12.15l-2.76 5H8.53L6.16 6zM7 18c-1.1 0-1.990.9-1.99 2S5.9 22 7 22s2-.9 2-2-.9-2-2-2zm10 0c-1.1 0-1.99.9-1.99 2s.89 2 1.99 2 2-.9 2-2-.9-2-2-2z\"/>");
                        __builder5.CloseComponent();
                    }));
                    __builder4.CloseComponent();
                }));
                __builder3.CloseComponent();
            }));
            __builder2.CloseComponent();
        }));
        __builder.CloseComponent();
    #pragma warning restore 1998
    }

    /// <summary>
    /// The service is assigned by injection after construction; null! only silences the nullable
    /// warning and gives no real default.
    /// </summary>
    [Inject] private INavigationService NavigationService { get; set; } = null!;

    [Inject] private IAppStateManager AppStateManager { get; set; } = null!;

    /// <summary>
    /// Writes the toggle's new state to the shared app state, so any other code reading PlayAudio
    /// sees the change.
    /// </summary>
    private void OnSoundToggledChanged(bool toggled)
    {
        AppStateManager.PlayAudio = toggled;
    }
}

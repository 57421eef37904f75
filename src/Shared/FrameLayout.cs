/*
 * An abstract base for layouts that re-renders whenever the app state manager raises
 * LoaderOverlayChanged, so the overlay and spinner follow OverlayVisible. It subscribes in
 * OnInitialized and unsubscribes in Dispose. Subclasses call RenderProviders and RenderSpinner
 * from their own BuildRenderTree.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using MudBlazor;
using LorraDex.BlazorPlate.Contracts.Helpers;
using LorraDex.BlazorPlate.Theme;

namespace LorraDex.BlazorPlate.Shared;

/// <summary>
/// What the account and admin frames share: the MudBlazor providers their forms, dialogs and
/// messages need, and the busy overlay and loading bar, which follow
/// <see cref="IAppStateManager.OverlayVisible"/> as in <see cref="MainLayout"/>.
/// </summary>
public abstract class FrameLayout : LayoutComponentBase, IDisposable
{
    private readonly MudTheme _theme = new BpAdminDashboardTheme();

    [Inject] protected IAppStateManager AppStateManager { get; set; }

    /// <summary>
    /// A subclass that overrides OnInitialized without calling base never subscribes, so the
    /// overlay and spinner stop changing.
    /// </summary>
    protected override void OnInitialized() => AppStateManager.LoaderOverlayChanged += Refresh;

    protected void Refresh(object sender, EventArgs e) => StateHasChanged();

    protected void RenderProviders(RenderTreeBuilder builder)
    {
        builder.OpenComponent<MudThemeProvider>(0);
        builder.AddAttribute(1, "Theme", _theme);
        builder.CloseComponent();
        builder.OpenComponent<MudPopoverProvider>(2);
        builder.CloseComponent();
        builder.OpenComponent<MudDialogProvider>(3);
        builder.CloseComponent();
        builder.OpenComponent<MudSnackbarProvider>(4);
        builder.CloseComponent();
        // OverlayVisible is read only while rendering, so this value changes only after Refresh
        // asks for a new render.
        builder.OpenComponent<AppOverlay>(5);
        builder.AddAttribute(6, "OverlayVisible", AppStateManager.OverlayVisible);
        builder.CloseComponent();
    }

    protected void RenderSpinner(RenderTreeBuilder builder)
    {
        builder.OpenComponent<GlobalSpinner>(0);
        builder.AddAttribute(1, "Visible", AppStateManager.OverlayVisible);
        builder.CloseComponent();
    }

    /// <summary>
    /// Overrides must call base, or the handler stays attached to the manager's event.
    /// </summary>
    public virtual void Dispose() => AppStateManager.LoaderOverlayChanged -= Refresh;
}

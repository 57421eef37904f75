/*
 * Builds the layout's render tree by hand: a region holding the base class's RenderProviders
 * output, then a MudLayout whose app bar and main content are nested RenderFragments. The
 * breadcrumb toolbar reads BreadcrumbService.BreadcrumbItems at render time. The layout subscribes
 * Refresh to BreadcrumbChanged on init and unsubscribes it on dispose, so it is told whenever a
 * page changes its breadcrumbs.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using MudBlazor;
using LorraDex.AppResources;
using LorraDex.BlazorPlate.Services;

namespace LorraDex.BlazorPlate.Shared;

/// <summary>
/// The host administrator's frame for the tenant pages: an app bar with the logo, a link to the
/// tenants and the host user menu, above the loading bar, the page's breadcrumbs and the page.
/// </summary>
public class AdminMainLayout : FrameLayout
{
    [Inject] private IBreadcrumbService BreadcrumbService { get; set; }

    protected override void OnInitialized()
    {
        base.OnInitialized();
        // Must stay paired with the unsubscription in Dispose; if the service outlives the layout,
        // it would otherwise keep the layout alive and keep calling Refresh.
        BreadcrumbService.BreadcrumbChanged += Refresh;
    }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // Sequence numbers are fixed per call site so the diff can match frames between renders;
        // the region gives the base class's output its own numbering, so its numbers cannot clash
        // with 5 onward.
        builder.OpenRegion(0);
        RenderProviders(builder);
        builder.CloseRegion();
        builder.OpenComponent<MudLayout>(5);
        builder.AddAttribute(6, "ChildContent", (RenderFragment)(layout =>
        {
            layout.OpenComponent<MudAppBar>(7);
            layout.AddAttribute(8, "ChildContent", (RenderFragment)(bar =>
            {
                bar.OpenComponent<AppLogo>(9);
                bar.CloseComponent();
                bar.OpenComponent<MudSpacer>(10);
                bar.CloseComponent();
                bar.OpenComponent<MudButton>(11);
                bar.AddAttribute(12, "Href", "/tenants");
                bar.AddAttribute(13, "Color", Color.Inherit);
                bar.AddAttribute(14, "StartIcon", Icons.Material.Filled.Apartment);
                bar.AddAttribute(15, "ChildContent", (RenderFragment)(button => button.AddContent(16, Resource.Tenants)));
                bar.CloseComponent();
                bar.OpenComponent<AdminMainLoginLinks>(17);
                bar.CloseComponent();
            }));
            layout.CloseComponent();
            layout.OpenComponent<MudMainContent>(18);
            layout.AddAttribute(19, "ChildContent", (RenderFragment)(main =>
            {
                main.OpenRegion(20);
                RenderSpinner(main);
                main.CloseRegion();
                main.OpenComponent<MudToolBar>(21);
                main.AddAttribute(22, "Gutters", false);
                main.AddAttribute(23, "Class", "px-3");
                main.AddAttribute(24, "ChildContent", (RenderFragment)(toolbar =>
                {
                    toolbar.OpenComponent<MudBreadcrumbs>(25);
                    // Read on every render, so the toolbar shows whatever items the service holds
                    // at that moment.
                    toolbar.AddAttribute(26, "Items", BreadcrumbService.BreadcrumbItems);
                    toolbar.CloseComponent();
                }));
                main.CloseComponent();
                main.OpenComponent<MudContainer>(27);
                // Body is the routed page, placed below the spinner region and the breadcrumbs.
                main.AddAttribute(28, "ChildContent", Body);
                main.CloseComponent();
            }));
            layout.CloseComponent();
        }));
        builder.CloseComponent();
    }

    public override void Dispose()
    {
        base.Dispose();
        BreadcrumbService.BreadcrumbChanged -= Refresh;
    }
}

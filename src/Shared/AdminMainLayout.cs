using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using MudBlazor;
using LorraDex.AppResources;
using LorraDex.BlazorPlate.Theme;

namespace LorraDex.BlazorPlate.Shared;

/// <summary>
/// The host administrator's frame for the tenant pages: an app bar with the logo, a link to the
/// tenants and the host user menu, above the page.
/// </summary>
public class AdminMainLayout : LayoutComponentBase
{
    private readonly MudTheme _theme = new BpAdminDashboardTheme();

    protected override void BuildRenderTree(RenderTreeBuilder builder)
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
                main.OpenComponent<MudContainer>(20);
                main.AddAttribute(21, "Class", "mt-4");
                main.AddAttribute(22, "ChildContent", Body);
                main.CloseComponent();
            }));
            layout.CloseComponent();
        }));
        builder.CloseComponent();
    }
}

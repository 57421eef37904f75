using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using MudBlazor;
using LorraDex.BlazorPlate.Theme;

namespace LorraDex.BlazorPlate.Shared;

/// <summary>
/// The frame of the pages a visitor sees before signing in: the page on a narrow sheet, with the
/// MudBlazor providers its forms, dialogs and messages need.
/// </summary>
public class AccountLayout : LayoutComponentBase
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
        builder.OpenComponent<MudContainer>(5);
        builder.AddAttribute(6, "MaxWidth", MaxWidth.Small);
        builder.AddAttribute(7, "Class", "mt-16");
        builder.AddAttribute(8, "ChildContent", (RenderFragment)(container =>
        {
            container.OpenComponent<MudPaper>(9);
            container.AddAttribute(10, "Elevation", 2);
            container.AddAttribute(11, "Class", "pa-8");
            container.AddAttribute(12, "ChildContent", Body);
            container.CloseComponent();
        }));
        builder.CloseComponent();
    }
}

using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using MudBlazor;

namespace LorraDex.BlazorPlate.Shared;

/// <summary>
/// The frame of the pages a visitor sees before signing in, and of signing out: the page on a
/// narrow sheet, below the loading bar.
/// </summary>
public class AccountLayout : FrameLayout
{
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenRegion(0);
        RenderProviders(builder);
        builder.CloseRegion();
        builder.OpenComponent<MudContainer>(1);
        builder.AddAttribute(2, "MaxWidth", MaxWidth.Small);
        builder.AddAttribute(3, "Class", "mt-16");
        builder.AddAttribute(4, "ChildContent", (RenderFragment)(container =>
        {
            container.OpenRegion(5);
            RenderSpinner(container);
            container.CloseRegion();
            container.OpenComponent<MudPaper>(6);
            container.AddAttribute(7, "Elevation", 2);
            container.AddAttribute(8, "Class", "pa-8");
            container.AddAttribute(9, "ChildContent", Body);
            container.CloseComponent();
        }));
        builder.CloseComponent();
    }
}

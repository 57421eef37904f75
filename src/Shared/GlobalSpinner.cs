/*
 * Draws an indeterminate progress bar in the error colour, shown or hidden through the Visible
 * parameter, together with a style block that zeroes the margin of progress bars.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using LorraDex.BlazorPlate.Services;
using MudBlazor;
#nullable enable
namespace LorraDex.BlazorPlate.Shared
{
    public class GlobalSpinner : ComponentBase
    {
        [Parameter]
        public bool Visible { get; set; }

        protected override void BuildRenderTree(RenderTreeBuilder __builder)
        {
            // The style tag is not scoped, so margin: 0 applies to every .mud-progress-linear
            // element on the page while this component is rendered.
            __builder.AddMarkupContent(0, "<style>\r\n    .mud-progress-linear {\r\n        margin: 0 !important;\r\n    }\r\n</style>\r\n\r\n");
            __builder.OpenComponent<MudProgressLinear>(1);
            __builder.AddAttribute(2, "Color", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Color>(Color.Error));
            // This toggles CSS visibility instead of removing the bar, so a hidden bar still takes
            // up its space and the content below does not shift when it appears.
            __builder.AddAttribute(3, "Style", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(Visible ? "visibility:visible" : "visibility:hidden"));
            __builder.AddAttribute(4, "Indeterminate", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<bool>(true));
            __builder.AddAttribute(5, "Class", "my-7");
            __builder.CloseComponent();
        }
    }
}

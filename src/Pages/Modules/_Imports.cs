using Microsoft.AspNetCore.Components;
using DevExpress.Blazor;


using LorraDex.BlazorPlate.Pages.Modules.Shared;

namespace LorraDex.BlazorPlate.Pages.Modules;
public partial class _Imports : ComponentBase
{
    /// <summary>
    /// Renders nothing; the using directives above apply to the Razor components under this folder.
    /// </summary>
    protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
    {
    }
}

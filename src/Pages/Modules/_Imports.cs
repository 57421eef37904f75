using Microsoft.AspNetCore.Components;
using DevExpress.Blazor;

using LorraDex.BlazorPlate.Extensions.Grid;
using LorraDex.BlazorPlate.Pages.Shared;
using LorraDex.BlazorPlate.Components.Grid;

using LorraDex.BlazorPlate.Pages.Modules.Shared;
using LorraDex.BlazorPlate.Pages.Modules.Parameter.DocumentNumber;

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

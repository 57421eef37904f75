using Microsoft.AspNetCore.Components;

namespace LorraDex.BlazorPlate.Pages.Modules.Shared
{
    public partial class SellaFenNavMenu : ComponentBase
    {
    }
}

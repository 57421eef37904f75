using Microsoft.AspNetCore.Components;
using LorraDex.BlazorPlate.Shared;

namespace LorraDex.BlazorPlate.Pages.MainAdminModule
{
    [Layout(typeof(AdminMainLayout))]
    [Route("/adminMain")]
    public partial class AdminMain : ComponentBase
    {
    }
}

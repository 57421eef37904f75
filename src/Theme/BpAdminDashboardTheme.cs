using MudBlazor;

namespace LorraDex.BlazorPlate.Theme;

/// <summary>
/// The admin frame's theme: MudBlazor's default palette and typography.
/// </summary>
public class BpAdminDashboardTheme : MudTheme
{
}

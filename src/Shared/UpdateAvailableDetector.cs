using Microsoft.AspNetCore.Components;

namespace LorraDex.BlazorPlate.Shared;

/// <summary>
/// Would tell the user that a new version of the app is ready. The app has no service worker, so
/// there is never an update to detect and this renders nothing.
/// </summary>
public class UpdateAvailableDetector : ComponentBase
{
}

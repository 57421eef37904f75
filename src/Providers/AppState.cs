/*
 * Passes a string message to every async handler subscribed to StateChangeEvent.
 */
namespace LorraDex.BlazorPlate.Providers;

public class AppState
{
    public event Func<object, string, Task> StateChangeEvent;

    public async Task SendMessage(string message)
    {
        // Sending with no subscribers does nothing.
        if (StateChangeEvent != null)
        {
            await StateChangeEvent(this, message);
        }
    }
}

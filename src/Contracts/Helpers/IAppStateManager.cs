/*
 * Holds settable UI state flags and a 2FA password string, and declares three change events for
 * subscribers.
 */
namespace LorraDex.BlazorPlate.Contracts.Helpers;

public interface IAppStateManager
{
    event EventHandler PlayAudioChanged;
    event EventHandler LoaderOverlayChanged;
    event EventHandler TokenSourceChanged;
    bool PlayAudio { get; set; }
    bool OverlayVisible { get; set; }
    bool IsCancellationRequested { get; set; }
    string UserPasswordFor2Fa { get; set; }
}

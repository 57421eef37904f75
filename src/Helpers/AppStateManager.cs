/*
 * Holds three UI flags for components that subscribe to its events. A setter raises its event even
 * when the new value equals the old one. Handlers run synchronously inside the setter, so each
 * handler already sees the stored value. Only handlers attached before the set are called.
 */
using LorraDex.BlazorPlate.Contracts.Helpers;

namespace LorraDex.BlazorPlate.Helpers;

/// <summary>
/// App-wide UI state; each setter raises its change event.
/// </summary>
public class AppStateManager : IAppStateManager
{
    private bool _playAudio;
    private bool _overlayVisible;
    private bool _isCancellationRequested;

    public event EventHandler PlayAudioChanged;
    public event EventHandler LoaderOverlayChanged;
    public event EventHandler TokenSourceChanged;

    public bool PlayAudio
    {
        get => _playAudio;
        set
        {
            _playAudio = value;
            PlayAudioChanged?.Invoke(this, EventArgs.Empty);
        }
    }

    public bool OverlayVisible
    {
        get => _overlayVisible;
        set
        {
            _overlayVisible = value;
            LoaderOverlayChanged?.Invoke(this, EventArgs.Empty);
        }
    }

    public bool IsCancellationRequested
    {
        get => _isCancellationRequested;
        set
        {
            _isCancellationRequested = value;
            TokenSourceChanged?.Invoke(this, EventArgs.Empty);
        }
    }

    /// <summary>
    /// Setting this raises no event, so readers must fetch it when they need it.
    /// </summary>
    public string UserPasswordFor2Fa { get; set; }
}

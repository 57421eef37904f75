namespace LorraDex.BlazorPlate.Services;

/// <summary>
/// The POS pages' busy flag; the POS layout shows its spinner while it is set.
/// </summary>
public class LoadingService
{
    private bool _isLoading;

    public event Action<bool> LoadingStateChanged;

    public bool IsLoading
    {
        get => _isLoading;
        set
        {
            _isLoading = value;
            LoadingStateChanged?.Invoke(value);
        }
    }
}

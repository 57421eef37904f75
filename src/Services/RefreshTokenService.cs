using LorraDex.BlazorPlate.Contracts.Providers;
using LorraDex.BlazorPlate.Contracts.Services;

namespace LorraDex.BlazorPlate.Services;

/// <summary>
/// The API offers no refresh that the app calls, so the stored access token is handed back as it is.
/// </summary>
public class RefreshTokenService : IRefreshTokenService
{
    private readonly IAccessTokenProvider _accessTokenProvider;

    public RefreshTokenService(IAccessTokenProvider accessTokenProvider)
    {
        _accessTokenProvider = accessTokenProvider;
    }

    public Task<string> TryRefreshToken()
    {
        return _accessTokenProvider.TryGetAccessToken();
    }
}

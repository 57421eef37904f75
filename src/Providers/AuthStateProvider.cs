using System.Security.Claims;
using Microsoft.AspNetCore.Components.Authorization;
using LorraDex.BlazorPlate.Contracts.Providers;
using LorraDex.BlazorPlate.Helpers;

namespace LorraDex.BlazorPlate.Providers;

/// <summary>
/// The user is read from the stored access token's claims; without a token, or once its "exp"
/// (unix seconds) has passed, the user is anonymous.
/// </summary>
public class AuthStateProvider : AuthenticationStateProvider
{
    private readonly IAccessTokenProvider _accessTokenProvider;

    public AuthStateProvider(IAccessTokenProvider accessTokenProvider)
    {
        _accessTokenProvider = accessTokenProvider;
    }

    public override async Task<AuthenticationState> GetAuthenticationStateAsync()
    {
        var anonymous = new AuthenticationState(new ClaimsPrincipal(new ClaimsIdentity()));
        var token = await _accessTokenProvider.TryGetAccessToken();
        if (string.IsNullOrWhiteSpace(token))
        {
            return anonymous;
        }

        var claims = JwtParser.ParseClaimsFromJwt(token).ToList();
        var expiry = claims.FirstOrDefault(c => c.Type == "exp");
        if (expiry != null && DateTimeOffset.FromUnixTimeSeconds(long.Parse(expiry.Value)) <= DateTimeOffset.UtcNow)
        {
            return anonymous;
        }
        return new AuthenticationState(new ClaimsPrincipal(new ClaimsIdentity(claims, "jwt")));
    }

    /// <summary>
    /// Tells the app the stored token changed, so the user is read again.
    /// </summary>
    public void NotifyStateChanged()
    {
        NotifyAuthenticationStateChanged(GetAuthenticationStateAsync());
    }
}

using System.Net.Http.Headers;
using LorraDex.BlazorPlate.Contracts.Providers;

namespace LorraDex.BlazorPlate.Providers;

/// <summary>
/// Sends the stored access token as "Authorization: Bearer" on every request of the client it is
/// added to; a request goes out without it while no token is stored.
/// </summary>
public class AccessTokenHandler : DelegatingHandler
{
    private readonly IAccessTokenProvider _accessTokenProvider;

    public AccessTokenHandler(IAccessTokenProvider accessTokenProvider)
    {
        _accessTokenProvider = accessTokenProvider;
    }

    protected override async Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
    {
        var token = await _accessTokenProvider.TryGetAccessToken();
        if (!string.IsNullOrEmpty(token))
        {
            request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", token);
        }
        return await base.SendAsync(request, cancellationToken);
    }
}

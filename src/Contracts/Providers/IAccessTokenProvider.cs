/*
 * Contract for asynchronously obtaining an access token as a string.
 */
namespace LorraDex.BlazorPlate.Contracts.Providers;

public interface IAccessTokenProvider
{
    Task<string> TryGetAccessToken();
}

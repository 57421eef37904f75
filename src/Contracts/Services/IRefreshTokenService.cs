/*
 * Contract for attempting a token refresh and yielding the token as a string.
 */
namespace LorraDex.BlazorPlate.Contracts.Services;

public interface IRefreshTokenService
{
    Task<string> TryRefreshToken();
}

/*
 * Asynchronous get, set and remove operations for a single stored return URL.
 */
namespace LorraDex.BlazorPlate.Contracts.Providers;

public interface IReturnUrlProvider
{
    Task<string> GetReturnUrl();
    Task SetReturnUrl(string returnUrl);
    Task RemoveReturnUrl();
}

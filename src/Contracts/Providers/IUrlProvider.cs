/*
 * Read-only base URLs for the API, hub and clients, plus the relative login redirect path.
 */
namespace LorraDex.BlazorPlate.Contracts.Providers;

public interface IUrlProvider
{
    string BaseApiUrl { get; }
    string BaseHubApiUrl { get; }
    string BaseClientUrl { get; }
    string LoginRedirectRelativePath { get; }
    string BaseTenantClientUrl { get; }
}

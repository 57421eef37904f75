/*
 * Asynchronous navigation to a URL or to a tenant's portal, optionally in a new tab.
 */
namespace LorraDex.BlazorPlate.Services
{
    public interface INavigationService
    {
        Task NavigateToUrlAsync(string url, bool openInNewTab);
        Task NavigateToTenantPortalAsync(string tenantName, bool redirectToRegistration, bool openInNewTab);
    }
}

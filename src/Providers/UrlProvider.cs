/*
 * Reads each address from configuration on every access; a key that is missing gives null.
 */
using Microsoft.Extensions.Configuration;
using LorraDex.BlazorPlate.Contracts.Providers;

namespace LorraDex.BlazorPlate.Providers;

/// <summary>
/// The addresses come from appsettings.json. BaseTenantClientUrl holds "{0}" where a tenant's
/// name goes.
/// </summary>
public class UrlProvider : IUrlProvider
{
    private readonly IConfiguration _configuration;

    public UrlProvider(IConfiguration configuration)
    {
        _configuration = configuration;
    }

    /// <summary>
    /// The same BaseApiUrl key sets the base address of ServiceRegistration's DefaultClient.
    /// </summary>
    public string BaseApiUrl => _configuration["BaseApiUrl"];
    public string BaseHubApiUrl => _configuration["BaseHubApiUrl"];
    public string BaseClientUrl => _configuration["BaseClientUrl"];
    public string LoginRedirectRelativePath => _configuration["LoginRedirectRelativePath"];
    public string BaseTenantClientUrl => _configuration["BaseTenantClientUrl"];
}

using LorraDex.BlazorPlate.Models;

namespace LorraDex.BlazorPlate.Contracts.Services;

/// <summary>
/// Calls the API through a named HttpClient ("DefaultClient": BaseApiUrl with the bearer token).
/// Urls are relative to the client's base address.
/// </summary>
public interface IHttpService
{
    Task<ResponseModel<T>> GetAsync<T>(string url, string clientName = "DefaultClient");
    /// <summary>
    /// dbName, when given, names the tenant's database and goes out as the "BP-Tenant-Db" header.
    /// </summary>
    Task<ResponseModel<T>> PostAsJson<T>(string url, object data, string dbName = null, string clientName = "DefaultClient");
    Task<ApiResponseWrapper<TResponse>> Post<TRequest, TResponse>(string url, TRequest data);
}

/*
 * Sends JSON requests through named HttpClients from the factory. GetAsync and PostAsJson build a
 * request message and hand it to Send, which expects a ResponseModel envelope back and turns HTTP
 * and JSON failures into one. Post uses the default client and reads a bare TResponse, or an error
 * body on failure.
 */
using System.Net.Http.Json;
using System.Text.Json;
using LorraDex.BlazorPlate.Contracts.Services;
using LorraDex.BlazorPlate.Models;

namespace LorraDex.BlazorPlate.Services;

/// <summary>
/// Failures reach the caller as a result, not as an exception: a ResponseModel with Success
/// false and a Message, or an ApiResponseWrapper holding the ApiErrorResponse.
/// </summary>
public class HttpService : IHttpService
{
    /// <summary>
    /// Web defaults give camelCase names and case-insensitive reading, shared by every call.
    /// </summary>
    private static readonly JsonSerializerOptions JsonOptions = new(JsonSerializerDefaults.Web);
    private readonly IHttpClientFactory _httpClientFactory;

    public HttpService(IHttpClientFactory httpClientFactory)
    {
        _httpClientFactory = httpClientFactory;
    }

    public Task<ResponseModel<T>> GetAsync<T>(string url, string clientName = "DefaultClient")
    {
        return Send<T>(clientName, new HttpRequestMessage(HttpMethod.Get, url));
    }

    public Task<ResponseModel<T>> PostAsJson<T>(string url, object data, string dbName = null, string clientName = "DefaultClient")
    {
        var request = new HttpRequestMessage(HttpMethod.Post, url)
        {
            Content = JsonContent.Create(data, data?.GetType() ?? typeof(object), options: JsonOptions)
        };
        if (dbName != null)
        {
            request.Headers.Add("BP-Tenant-Db", dbName);
        }
        return Send<T>(clientName, request);
    }

    public async Task<ApiResponseWrapper<TResponse>> Post<TRequest, TResponse>(string url, TRequest data)
    {
        using var response = await _httpClientFactory.CreateClient("DefaultClient").PostAsJsonAsync(url, data, JsonOptions);
        if (response.IsSuccessStatusCode)
        {
            return new ApiResponseWrapper<TResponse>
            {
                IsSuccessStatusCode = true,
                Payload = await response.Content.ReadFromJsonAsync<TResponse>(JsonOptions)
            };
        }

        ApiErrorResponse error = null;
        try
        {
            error = await response.Content.ReadFromJsonAsync<ApiErrorResponse>(JsonOptions);
        }
        catch (JsonException)
        {
        }
        // An empty or unparsable body, or a JSON null, leaves a blank error, and the status line
        // fills what the server left unset: a 404 with no body gives Title "Not Found" and Status
        // 404.
        error ??= new ApiErrorResponse();
        error.Title ??= response.ReasonPhrase ?? response.StatusCode.ToString();
        if (error.Status == 0)
        {
            error.Status = (int)response.StatusCode;
        }
        return new ApiResponseWrapper<TResponse> { ApiErrorResponse = error };
    }

    private async Task<ResponseModel<T>> Send<T>(string clientName, HttpRequestMessage request)
    {
        try
        {
            using var response = await _httpClientFactory.CreateClient(clientName).SendAsync(request);
            if (!response.IsSuccessStatusCode)
            {
                // A null reason phrase would leave "503 ", which Trim cuts to "503".
                return new ResponseModel<T> { Message = $"{(int)response.StatusCode} {response.ReasonPhrase}".Trim() };
            }
            // A successful body must be the envelope itself, not a bare T.
            return await response.Content.ReadFromJsonAsync<ResponseModel<T>>(JsonOptions);
        }
        catch (Exception e) when (e is HttpRequestException or JsonException)
        {
            return new ResponseModel<T> { Message = e.Message };
        }
        finally
        {
            // Disposing the request also disposes its content, on every path.
            request.Dispose();
        }
    }
}

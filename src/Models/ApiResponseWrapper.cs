namespace LorraDex.BlazorPlate.Models;

/// <summary>
/// The result of IHttpService.Post: the payload on a 2xx status, else the error the API sent.
/// </summary>
public class ApiResponseWrapper<T>
{
    public bool IsSuccessStatusCode { get; set; }
    public T Payload { get; set; }
    public ApiErrorResponse ApiErrorResponse { get; set; }
}

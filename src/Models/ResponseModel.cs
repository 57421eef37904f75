namespace LorraDex.BlazorPlate.Models;

/// <summary>
/// The envelope the API answers with: { "success": bool, "message": string, "data": T }.
/// </summary>
public class ResponseModel<T>
{
    public bool Success { get; set; }
    public string Message { get; set; }
    public T Data { get; set; }
}

namespace LorraDex.BlazorPlate.Models;

public class ApiErrorResponse
{
    public string Title { get; set; }
    public string ErrorMessage { get; set; }
    public int Status { get; set; }
    public List<ValidationError> ValidationErrors { get; set; }
}

/// <summary>
/// One rejected field: Name is the property the API refused, Reason the text shown for it.
/// </summary>
public class ValidationError
{
    public string Name { get; set; }
    public string Reason { get; set; }
}

// Stand-in for the backend API, written for this project: the two reply shapes the client reads.
namespace LorraDex.Api;

public static class Reply
{
    /// <summary>A ResponseModel: HTTP 200 with {success, message, data}.</summary>
    public static IResult Ok(object data, string message = "") => Results.Json(new { success = true, message, data });

    public static IResult Fail(string message) => Results.Json(new { success = false, message, data = (object)null });

    public static IResult Found(object data, string what) => data == null ? Fail($"{what} not found.") : Ok(data);

    /// <summary>An ApiErrorResponse under an HTTP error status, for the ApiResponseWrapper endpoints.</summary>
    public static IResult Error(int status, string title, string message, params string[] reasons) =>
        Results.Json(new { title, errorMessage = message, status, validationErrors = reasons.Select(reason => new { reason }) },
            statusCode: status);

    /// <summary>A 400 ApiErrorResponse whose validation errors name the field each one is about.</summary>
    public static IResult Invalid(params (string Name, string Reason)[] errors) =>
        Results.Json(new { title = "One or more validation errors occurred.", status = 400,
            validationErrors = errors.Select(error => new { name = error.Name, reason = error.Reason }) }, statusCode: 400);
}

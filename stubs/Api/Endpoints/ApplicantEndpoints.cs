// Stand-in for the backend API, written for this project: the army applicants of the proof-of-concept
// pages, in the caller's database. An applicant is checked against the form's rules before it is stored (server-side validation).
using System.Globalization;
using System.Text.Json.Nodes;

namespace LorraDex.Api.Endpoints;

public static class ApplicantEndpoints
{
    public static void Map(RouteGroupBuilder user)
    {
        user.MapPost("applicants/GetApplicants", (Caller caller, DocumentStore store) =>
            Results.Json(new { applicants = new { items = store.All(caller.Db, "applicants") } }));

        user.MapPost("applicants/GetApplicant", (JsonObject body, Caller caller, DocumentStore store) =>
            store.Get(caller.Db, "applicants", Doc.Text(body, "id")) is { } applicant
                ? Results.Json(applicant)
                : Reply.Error(404, "Not Found", "Applicant not found."));

        user.MapPost("applicants/CreateApplicant", (JsonObject body, Caller caller, DocumentStore store) =>
            Save(body, applicant =>
            {
                applicant["id"] = Guid.NewGuid().ToString();
                store.Add(caller.Db, "applicants", applicant);
                return Results.Json(new { successMessage = "The applicant is saved." });
            }));

        user.MapPost("applicants/UpdateApplicant", (JsonObject body, Caller caller, DocumentStore store) =>
            Save(body, applicant => store.Update(caller.Db, "applicants", applicant) == null
                ? Reply.Error(404, "Not Found", "Applicant not found.")
                : Results.Json("The applicant is updated.")));
    }

    /// <summary>Refuses an applicant that breaks the form's rules; else writes it, with the BMI the client worked out.</summary>
    private static IResult Save(JsonObject body, Func<JsonObject, IResult> write)
    {
        var applicant = Doc.From(body);
        var refusals = Refusals(applicant).Select(refusal => new { name = refusal.Name, reason = refusal.Reason }).ToList();
        if (refusals.Count > 0)
            return Results.Json(new { title = "Bad Request", errorMessage = "The applicant is not valid.", status = 400, validationErrors = refusals },
                statusCode: 400);
        return write(applicant);
    }

    private static IEnumerable<(string Name, string Reason)> Refusals(JsonObject applicant)
    {
        if (Number(applicant, "ssn") is < 100000000 or > 999999999) yield return ("Ssn", "The SSN must have 9 digits.");
        foreach (var name in new[] { "FirstName", "LastName" })
            if (string.IsNullOrWhiteSpace(Doc.Text(applicant, name))) yield return (name, $"'{name}' must not be empty.");
        if (!DateTime.TryParse(Doc.Text(applicant, "dateOfBirth"), CultureInfo.InvariantCulture, out var born) || born > DateTime.Now.AddYears(-18))
            yield return ("DateOfBirth", "The applicant must be at least 18 years old.");
        foreach (var name in new[] { "Height", "Weight" })
            if (Number(applicant, name) <= 0) yield return (name, $"'{name}' must be greater than '0'.");
    }

    private static decimal Number(JsonObject applicant, string name) =>
        decimal.TryParse(Doc.Text(applicant, name), CultureInfo.InvariantCulture, out var number) ? number : 0;
}

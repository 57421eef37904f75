// Stand-in for the backend API, written for this project: registering an account, and the
// signed-in user's own profile and two-factor authentication.
using System.Text.Json.Nodes;
using static LorraDex.Api.DocumentStore;

namespace LorraDex.Api.Endpoints;

public static class ManageEndpoints
{
    public static void Map(RouteGroupBuilder api, RouteGroupBuilder user)
    {
        // A visitor on a tenant's sub-domain joins that tenant, without a role; elsewhere the new
        // user belongs to no tenant until one takes it.
        api.MapPost("account/Register", (JsonObject body, HttpRequest request, DocumentStore store) =>
        {
            var model = Doc.From(body);
            var errors = Required(model, "name", "surname", "email", "password").ToList();
            string email = Doc.Text(model, "email"), password = Doc.Text(model, "password");
            if (!string.IsNullOrEmpty(email) && store.Find(HostDb, "users", u => Doc.Is(u, "email", email)) != null)
                errors.Add(("Email", "This e-mail is already registered."));
            if (password != Doc.Text(model, "confirmPassword"))
                errors.Add(("ConfirmPassword", "The passwords do not match."));
            if (errors.Count > 0) return Reply.Invalid(errors.ToArray());

            var account = AccountEndpoints.NewAccount(email, Doc.Text(model, "name"), Doc.Text(model, "surname"), password, new JsonArray());
            if (AccountEndpoints.Portal(request) is { } portal)
                account["tenantId"] = store.Find(HostDb, "tenants", t => Doc.Is(t, "name", portal))?["id"]?.DeepClone();
            store.Add(HostDb, "users", account);
            return Results.Json(new { successMessage = "Your account is registered." });
        });

        user.MapPost("manage/GetUser", (Caller caller, IConfiguration configuration, DocumentStore store) =>
        {
            var (_, account) = Account(caller, configuration, store);
            return Results.Json(new
            {
                email = Doc.Text(account, "email"), name = Doc.Text(account, "firstName"), surname = Doc.Text(account, "lastName"),
                jobTitle = Doc.Text(account, "jobTitle"), phoneNumber = Doc.Text(account, "phoneNumber"),
            });
        });

        user.MapPost("manage/UpdateUserProfile", (JsonObject body, Caller caller, IConfiguration configuration, DocumentStore store) =>
        {
            var model = Doc.From(body);
            var errors = Required(model, "name", "surname").ToArray();
            if (errors.Length > 0) return Reply.Invalid(errors);
            var (collection, account) = Account(caller, configuration, store);
            store.Update(HostDb, collection, new JsonObject
            {
                ["id"] = account["id"].DeepClone(), ["firstName"] = Doc.Text(model, "name"), ["lastName"] = Doc.Text(model, "surname"),
                ["jobTitle"] = Doc.Text(model, "jobTitle"), ["phoneNumber"] = Doc.Text(model, "phoneNumber"),
            });
            return Results.Json("Your profile is updated.");
        });

        // The client turns two-factor authentication on nowhere: it is on where a user's record says so, as the
        // host administrator's settings may.
        user.MapPost("manage/Disable2Fa", (Caller caller, IConfiguration configuration, DocumentStore store) =>
        {
            var (collection, account) = Account(caller, configuration, store);
            if (Doc.Text(account, "twoFactorEnabled") != "true")
                return Reply.Error(400, "Two-factor authentication", "Two-factor authentication is not enabled for this user.");
            store.Update(HostDb, collection, new JsonObject { ["id"] = account["id"].DeepClone(), ["twoFactorEnabled"] = false });
            return Results.Json("Two-factor authentication is disabled.");
        });
    }

    /// <summary>The host administrator's own profile, first made from its settings.</summary>
    public static JsonObject HostProfile(IConfiguration configuration, DocumentStore store) =>
        store.FirstOrAdd(HostDb, "hostProfile", () =>
        {
            var host = configuration.GetSection("HostAdmin");
            var names = host["FullName"].Split(' ', 2);
            return new JsonObject
            {
                ["email"] = host["Email"], ["firstName"] = names[0], ["lastName"] = names.ElementAtOrDefault(1), ["jobTitle"] = host["JobTitle"],
                ["twoFactorEnabled"] = host.GetValue<bool>("TwoFactorEnabled"),
            };
        });

    private static (string Collection, JsonObject Account) Account(Caller caller, IConfiguration configuration, DocumentStore store) =>
        caller.IsHost ? ("hostProfile", HostProfile(configuration, store)) : ("users", store.Get(HostDb, "users", caller.UserId));

    private static IEnumerable<(string Name, string Reason)> Required(JsonObject model, params string[] fields) =>
        fields.Where(field => string.IsNullOrWhiteSpace(Doc.Text(model, field)))
            .Select(field => (char.ToUpper(field[0]) + field[1..], $"{char.ToUpper(field[0]) + field[1..]} is required."));
}

// Stand-in for the backend API, written for this project: sign-in, tenant sign-up and
// administration, the signed-in user's tenant, and the roles list.
using System.Security.Cryptography;
using System.Text.Json.Nodes;
using static LorraDex.Api.DocumentStore;

namespace LorraDex.Api.Endpoints;

public static class AccountEndpoints
{
    private const string WrongLogin = "Wrong e-mail or password.";

    public static void Map(RouteGroupBuilder api, RouteGroupBuilder user)
    {
        // The administrator's name and job title come from the host's profile, which starts from its settings.
        // A user registered on the host, of no tenant, signs in on the host too.
        api.MapPost("AdminAccount/HostLogin", (JsonObject body, IConfiguration configuration, DocumentStore store, Tokens tokens) =>
        {
            var host = configuration.GetSection("HostAdmin");
            if (!Doc.Is(body, "email", host["Email"]) || Doc.Text(body, "password") != host["Password"])
                return Account(store, body) is { } account && string.IsNullOrEmpty(Doc.Text(account, "tenantId"))
                    ? Reply.Ok(Token(tokens, account, true, "")) : Reply.Fail(WrongLogin);
            var profile = ManageEndpoints.HostProfile(configuration, store);
            var fullName = $"{Doc.Text(profile, "firstName")} {Doc.Text(profile, "lastName")}".Trim();
            return Reply.Ok(new { accessToken = tokens.Issue(host["Id"], fullName, Doc.Text(profile, "jobTitle"), new JsonArray("Admin"), true, true, "") });
        });

        // A tenant's portal admits only that tenant's users.
        api.MapPost("Account/Login", (JsonObject body, HttpRequest request, DocumentStore store, Tokens tokens) =>
        {
            var account = Account(store, body);
            if (account == null) return Reply.Fail(WrongLogin);
            var tenant = store.Get(HostDb, "tenants", Doc.Text(account, "tenantId"));
            if (tenant == null) return Reply.Fail("This user belongs to no tenant.");
            if (Portal(request) is { } portal && !Doc.Is(tenant, "name", portal)) return Reply.Fail("This user belongs to another tenant.");
            return Reply.Ok(Token(tokens, account, false, Doc.Text(tenant, "name")));
        });

        // Success means the name is taken (by a tenant other than tenantId).
        api.MapGet("Gateway/IsTenantNameExists", (string tenantName, string tenantId, DocumentStore store) =>
            store.Find(HostDb, "tenants", t => Doc.Is(t, "name", tenantName) && !Doc.Is(t, "id", tenantId)) is { } taken
                ? Reply.Ok(Doc.Text(taken, "id"), "The tenant name exists.")
                : Reply.Fail("The tenant name is free."));

        api.MapPost("Gateway/signUpUser", (JsonObject body, DocumentStore store) =>
        {
            var model = Doc.From(body);
            string email = Doc.Text(model, "email"), password = Doc.Text(model, "passWord");
            if (string.IsNullOrWhiteSpace(email) || string.IsNullOrEmpty(password)) return Reply.Fail("E-mail and password are required.");
            if (store.Find(HostDb, "users", u => Doc.Is(u, "email", email)) != null) return Reply.Fail("This e-mail is already signed up.");
            // The tenant's first user is its super admin.
            var account = NewAccount(email, Doc.Text(model, "firstName"), Doc.Text(model, "lastName"), password, new JsonArray("Admin"));
            account["isSuperAdmin"] = true;
            model["id"] = store.Add(HostDb, "users", account)["id"].DeepClone();
            return Reply.Ok(WithoutPasswords(model));
        });

        // The database name comes in the BP-Tenant-Db header, else in the body's DbName.
        api.MapPost("Gateway/CreateTenant", (JsonObject body, HttpRequest request, DocumentStore store) =>
        {
            var model = Doc.From(body);
            var name = Doc.Text(model, "name");
            if (string.IsNullOrWhiteSpace(name)) return Reply.Fail("The tenant name is required.");
            if (store.Find(HostDb, "tenants", t => Doc.Is(t, "name", name)) != null) return Reply.Fail("The tenant name is not available.");
            var account = store.Get(HostDb, "users", Doc.Text(model, "userId"));
            if (account == null || !string.IsNullOrEmpty(Doc.Text(account, "tenantId"))) return Reply.Fail("Sign the tenant's user up first.");
            var db = new[] { request.Headers["BP-Tenant-Db"].ToString(), Doc.Text(model, "dbName"), name }.First(n => !string.IsNullOrEmpty(n));
            var tenant = store.Add(HostDb, "tenants", new JsonObject
            {
                ["id"] = Guid.NewGuid().ToString(), ["name"] = name, ["dbName"] = db, ["customUrl"] = Doc.Text(model, "tenantUrl"),
                ["isTrial"] = false, ["createdOn"] = DateTime.UtcNow,
                ["purchaseModules"] = model["modulePurchase"] is { } module ? new JsonArray(module.DeepClone()) : new JsonArray(),
            });
            account["tenantId"] = tenant["id"].DeepClone();
            store.Update(HostDb, "users", account);
            store.Add(db, "company", new JsonObject
            {
                ["name"] = Doc.Text(model, "companyName"), ["email"] = Doc.Text(model, "email"), ["address"] = Doc.Text(model, "address"),
                ["zip"] = Doc.Text(model, "zip"), ["city"] = Doc.Text(model, "city"), ["country"] = Doc.Text(model, "country"),
                ["phone"] = Doc.Text(model, "companyPhone"), ["webPage"] = Doc.Text(model, "webPage"),
            });
            return Reply.Ok(WithoutPasswords(model), "The tenant is created.");
        });

        api.MapGet("Tenants/GetTenantDBName", (string domainName, DocumentStore store) =>
            store.Find(HostDb, "tenants", t => Doc.Is(t, "name", domainName)) is { } tenant
                ? Reply.Ok(Doc.Text(tenant, "dbName"))
                : Reply.Fail("Tenant not found."));

        user.MapGet("AdminTenant/GetAllTenants", (Caller caller, DocumentStore store) =>
        {
            if (!caller.IsHost) return HostOnly;
            var users = store.All(HostDb, "users");
            var tenants = store.All(HostDb, "tenants");
            foreach (var tenant in tenants) tenant["userCount"] = users.Count(u => Doc.Is(u, "tenantId", Doc.Text(tenant, "id")));
            return Reply.Ok(tenants);
        });

        // Deleting a tenant drops its users and its database.
        user.MapGet("AdminTenant/DeleteTenant", (string id, Caller caller, DocumentStore store) =>
        {
            if (!caller.IsHost) return HostOnly;
            var tenant = store.Get(HostDb, "tenants", id);
            if (tenant == null) return Reply.Fail("Tenant not found.");
            store.Remove(HostDb, "tenants", t => Doc.Is(t, "id", id));
            store.Remove(HostDb, "users", u => Doc.Is(u, "tenantId", id));
            store.Drop(Doc.Text(tenant, "dbName"));
            return Reply.Ok(id, "The tenant is deleted.");
        });

        // A tenant's user reaches its own tenant; the host any tenant.
        user.MapGet("Tenants/GetTenant", (string name, Caller caller, DocumentStore store) =>
            Reply.Found(store.Find(HostDb, "tenants", t => Doc.Is(t, "name", name) && (caller.IsHost || Doc.Is(t, "id", caller.TenantId))), "Tenant"));

        user.MapPost("Tenants/UpdateTenantName", (JsonObject body, Caller caller, DocumentStore store) =>
        {
            var model = Doc.From(body);
            var tenant = store.Get(HostDb, "tenants", caller.IsHost ? Doc.Text(model, "id") : caller.TenantId);
            var name = Doc.Text(model, "name");
            if (tenant == null) return Reply.Fail("Tenant not found.");
            if (string.IsNullOrWhiteSpace(name)) return Reply.Fail("The tenant name is required.");
            if (store.Find(HostDb, "tenants", t => Doc.Is(t, "name", name) && !Doc.Is(t, "id", Doc.Text(tenant, "id"))) != null)
                return Reply.Fail("The tenant name is not available.");
            store.Update(HostDb, "tenants", new JsonObject { ["id"] = Doc.Text(tenant, "id"), ["name"] = name, ["modifiedOn"] = DateTime.UtcNow });
            return Reply.Ok(name, "The tenant name is updated.");
        });

        // The modules the tenant bought when it was created; the host's users have none.
        user.MapGet("MyTenant/GetPurchaseModules", (Caller caller, DocumentStore store) =>
            Reply.Ok(caller.TenantId == null ? new JsonArray() : store.Get(HostDb, "tenants", caller.TenantId)["purchaseModules"]));

        // The roles of the settings and those the stand-in's users hold.
        user.MapPost("roles/GetRoles", (IConfiguration configuration, DocumentStore store) =>
        {
            var roles = configuration.GetSection("Roles").GetChildren().Select(role => role.Value)
                .Concat(store.All(HostDb, "users").SelectMany(u => u["roles"].AsArray().Select(Doc.Text))).Distinct();
            return Results.Json(new { roles = new { items = roles.Select(role => new { id = role, name = role }) } });
        });
    }

    /// <summary>A user of no tenant yet, its password salted and hashed.</summary>
    public static JsonObject NewAccount(string email, string firstName, string lastName, string password, JsonArray roles)
    {
        var salt = Convert.ToBase64String(RandomNumberGenerator.GetBytes(16));
        return new JsonObject
        {
            ["id"] = Guid.NewGuid().ToString(), ["email"] = email, ["firstName"] = firstName, ["lastName"] = lastName,
            ["roles"] = roles, ["salt"] = salt, ["passwordHash"] = Tokens.Hash(password, salt),
        };
    }

    /// <summary>The stored user with the body's e-mail and password, else null.</summary>
    private static JsonObject Account(DocumentStore store, JsonObject body) =>
        store.Find(HostDb, "users", u => Doc.Is(u, "email", Doc.Text(body, "email"))) is { } account && Tokens.Verify(account, Doc.Text(body, "password"))
            ? account : null;

    private static object Token(Tokens tokens, JsonObject account, bool host, string tenantName) => new
    {
        accessToken = tokens.Issue(Doc.Text(account, "id"), $"{Doc.Text(account, "firstName")} {Doc.Text(account, "lastName")}".Trim(),
            Doc.Text(account, "jobTitle"), account["roles"].AsArray(), host, Doc.Text(account, "isSuperAdmin") == "true", tenantName)
    };

    /// <summary>The tenant's name when the request comes from its portal (name.localhost), else null.</summary>
    public static string Portal(HttpRequest request) =>
        Uri.TryCreate(request.Headers.Origin.ToString(), UriKind.Absolute, out var uri) && uri.Host.EndsWith(".localhost") ? uri.Host.Split('.')[0] : null;

    private static IResult HostOnly => Reply.Fail("Only the host administrator may do this.");

    private static JsonObject WithoutPasswords(JsonObject model)
    {
        model.Remove("passWord");
        model.Remove("userPassword");
        return model;
    }
}

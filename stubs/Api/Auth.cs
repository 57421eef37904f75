// Stand-in for the backend API, written for this project: a plain sign-in stand-in, not an identity
// server. Tokens are JWTs signed HMAC-SHA256 with a key made at start; passwords are salted SHA-256.
using System.Buffers.Text;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json.Nodes;

namespace LorraDex.Api;

/// <summary>The signed-in user of a request: the host administrator, a user registered on the host, or a tenant's user.</summary>
public record Caller(string UserId, bool IsHost, string TenantId, string Db)
{
    public static ValueTask<Caller> BindAsync(HttpContext context) =>
        ValueTask.FromResult(context.Items[nameof(Caller)] as Caller);
}

public class Tokens(DocumentStore store)
{
    public const string RoleClaim = "http://schemas.microsoft.com/ws/2008/06/identity/claims/role";
    public const string IdClaim = "http://schemas.xmlsoap.org/ws/2005/05/identity/claims/nameidentifier";
    private readonly byte[] key = RandomNumberGenerator.GetBytes(32);

    public string Issue(string id, string fullName, string jobTitle, JsonArray roles, bool host, bool superAdmin, string tenantName)
    {
        var payload = new JsonObject
        {
            [RoleClaim] = roles.DeepClone(),
            [IdClaim] = id,
            ["FullName"] = fullName,
            ["JobTitle"] = jobTitle ?? "",
            ["AvatarUri"] = "",
            ["TenantMode"] = "MultiTenant",
            ["IsSuperAdmin"] = superAdmin ? "true" : "false",
            ["IsHostUser"] = host ? "true" : "false",
            ["TenantName"] = tenantName ?? "",
            ["exp"] = DateTimeOffset.UtcNow.AddHours(8).ToUnixTimeSeconds(),
        };
        var unsigned = Encode("{\"alg\":\"HS256\",\"typ\":\"JWT\"}") + "." + Encode(payload.ToJsonString());
        return unsigned + "." + Base64Url.EncodeToString(HMACSHA256.HashData(key, Encoding.UTF8.GetBytes(unsigned)));
    }

    /// <summary>The payload of a token with a valid signature that has not expired, else null.</summary>
    public JsonObject Read(string token)
    {
        var parts = token.Split('.');
        if (parts.Length != 3) return null;
        try
        {
            var signature = HMACSHA256.HashData(key, Encoding.UTF8.GetBytes(parts[0] + "." + parts[1]));
            if (!CryptographicOperations.FixedTimeEquals(signature, Base64Url.DecodeFromChars(parts[2]))) return null;
            var payload = JsonNode.Parse(Base64Url.DecodeFromChars(parts[1])).AsObject();
            return (long)payload["exp"] > DateTimeOffset.UtcNow.ToUnixTimeSeconds() ? payload : null;
        }
        catch (FormatException) { return null; }
    }

    /// <summary>Middleware: puts the bearer token's Caller in the request's items.</summary>
    public async Task Identify(HttpContext context, Func<Task> next)
    {
        var header = context.Request.Headers.Authorization.ToString();
        if (header.StartsWith("Bearer ", StringComparison.OrdinalIgnoreCase) && Read(header[7..].Trim()) is { } claims)
            context.Items[nameof(Caller)] = Resolve(claims);
        await next();
    }

    /// <summary>
    /// The host's users work on the host database, and only the administrator (no stored user) as the host;
    /// a tenant's user works on the database of the tenant it still belongs to.
    /// </summary>
    private Caller Resolve(JsonObject claims)
    {
        var id = Doc.Text(claims, IdClaim);
        var user = store.Get(DocumentStore.HostDb, "users", id);
        if (Doc.Text(claims, "IsHostUser") == "true") return new Caller(id, user == null, null, DocumentStore.HostDb);
        var tenant = user == null ? null : store.Get(DocumentStore.HostDb, "tenants", Doc.Text(user, "tenantId"));
        return tenant == null ? null : new Caller(id, false, Doc.Text(tenant, "id"), Doc.Text(tenant, "dbName"));
    }

    private static string Encode(string json) => Base64Url.EncodeToString(Encoding.UTF8.GetBytes(json));

    public static string Hash(string password, string salt) =>
        Convert.ToBase64String(SHA256.HashData(Encoding.UTF8.GetBytes(salt + password)));

    public static bool Verify(JsonObject user, string password) =>
        CryptographicOperations.FixedTimeEquals(Encoding.UTF8.GetBytes(Hash(password ?? "", Doc.Text(user, "salt"))),
            Encoding.UTF8.GetBytes(Doc.Text(user, "passwordHash") ?? ""));
}

public static class AuthExtensions
{
    /// <summary>Endpoints of this group answer 401 without a valid bearer token.</summary>
    public static RouteGroupBuilder RequireCaller(this RouteGroupBuilder group) =>
        group.AddEndpointFilter((context, next) => context.HttpContext.Items[nameof(Caller)] is Caller
            ? next(context)
            : ValueTask.FromResult<object>(Reply.Error(401, "Unauthorized", "Sign in first: a valid bearer token is required.")));
}

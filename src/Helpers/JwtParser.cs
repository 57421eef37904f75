/*
 * Reads the claims from a JWT's payload without checking its signature. The payload segment is
 * base64url-decoded and read as a JSON object, and each property becomes a claim. A role value
 * holding a JSON array becomes one role claim per entry.
 */
using System.Security.Claims;
using System.Text.Json;

namespace LorraDex.BlazorPlate.Helpers;

public static class JwtParser
{
    public static IEnumerable<Claim> ParseClaimsFromJwt(string jwt)
    {
        var claims = new List<Claim>();
        // Index 1 is the payload, so a string with no '.' throws IndexOutOfRangeException; a
        // "null" payload returns an empty list.
        var claimArray = JsonSerializer.Deserialize<Dictionary<string, object>>(ParseBase64WithoutPadding(jwt.Split('.')[1]));
        if (claimArray == null) return claims;
        claimArray.TryGetValue(ClaimTypes.Role, out object roles);
        if (roles != null)
        {
            // Only the ClaimTypes.Role key is matched; ["Admin","User"] yields two role claims,
            // and a plain string yields one.
            if (roles.ToString().Trim().StartsWith("["))
            {
                var parsedRoles = JsonSerializer.Deserialize<string[]>(roles.ToString() ?? string.Empty);
                claims.AddRange((parsedRoles ?? Array.Empty<string>()).Select(parsedRole => new Claim(ClaimTypes.Role, parsedRole)));
            }
            else
            {
                claims.Add(new Claim(ClaimTypes.Role, roles.ToString() ?? string.Empty));
            }

            // Removed so the loop below does not add the raw role text a second time.
            claimArray.Remove(ClaimTypes.Role);
        }

        claims.AddRange(claimArray.Select(kvp => new Claim(kvp.Key, kvp.Value.ToString() ?? string.Empty)));

        return claims;
    }

    private static byte[] ParseBase64WithoutPadding(string base64)
    {
        // JWT segments are base64url: '-' and '_' stand for '+' and '/', and the padding is
        // dropped. The padding is restored; for example, a length of 6 gets "==" to reach 8.
        base64 = base64.Replace('-', '+').Replace('_', '/');
        switch (base64.Length % 4)
        {
            case 2:
                base64 += "==";
                break;
            case 3:
                base64 += "=";
                break;
        }

        // A remainder of 1 gets no padding, and Convert.FromBase64String rejects it with a
        // FormatException.
        return Convert.FromBase64String(base64);
    }
}

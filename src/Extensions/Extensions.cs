using System.Text.RegularExpressions;
using Microsoft.AspNetCore.Components;

namespace LorraDex.BlazorPlate.Extensions;

public static class Extensions
{
    /// <summary>
    /// The tenant's name when the app runs on a tenant's sub-domain: "acme" for
    /// acme.localhost or acme.example.com. Empty on the plain host (localhost, example.com) and on
    /// an IP address.
    /// </summary>
    public static string GetSubDomain(this NavigationManager navigationManager)
    {
        var host = new Uri(navigationManager.Uri).Host;
        if (Uri.CheckHostName(host) != UriHostNameType.Dns)
        {
            return string.Empty;
        }
        var labels = host.Split('.');
        var hostLabels = labels[^1] == "localhost" ? 1 : 2;
        return labels.Length > hostLabels ? labels[0] : string.Empty;
    }

    /// <summary>
    /// Each run of characters other than letters a-z, digits and dashes becomes one dash, and
    /// dashes at the ends are dropped: "Acme Shop & Co" gives "Acme-Shop-Co".
    /// </summary>
    public static string ReplaceSpaceAndSpecialCharsWithDashes(this string text)
    {
        return Regex.Replace(text, "[^a-zA-Z0-9-]+", "-").Trim('-');
    }
}

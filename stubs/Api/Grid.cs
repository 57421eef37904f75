// Stand-in for the backend API, written for this project: the DevExtreme load options a grid sends
// (skip, take, requireTotalCount, sort, filter) applied to a list of documents.
using System.Text.Json.Nodes;

namespace LorraDex.Api;

public static class Grid
{
    /// <summary>Filters, sorts and pages the rows; answers {"data":[...],"totalCount":n}.</summary>
    public static IResult Load(IEnumerable<JsonObject> rows, IQueryCollection query)
    {
        // The filter is [[field, "contains", word], "or", [field, "contains", word], ...]: a row matches when any does.
        if (!string.IsNullOrEmpty(query["filter"]))
        {
            var conditions = JsonNode.Parse(query["filter"]).AsArray().OfType<JsonArray>().ToList();
            rows = rows.Where(row => conditions.Any(c => Doc.Contains(row, Doc.Text(c[0]), Doc.Text(c[2]))));
        }
        // The sort is [{"selector": field, "desc": true|false}].
        if (!string.IsNullOrEmpty(query["sort"]) && JsonNode.Parse(query["sort"])[0] is JsonObject rule)
        {
            var field = Doc.Text(rule, "selector");
            Func<JsonObject, JsonNode> key = row => Doc.Field(row, field);
            rows = Doc.Text(rule, "desc") == "true" ? rows.OrderByDescending(key, Order) : rows.OrderBy(key, Order);
        }
        var all = rows.ToList();
        var page = all.Skip(int.TryParse(query["skip"], out var skip) ? skip : 0);
        if (int.TryParse(query["take"], out var take)) page = page.Take(take);
        return Results.Json(new { data = page.ToList(), totalCount = all.Count });
    }

    /// <summary>Numbers by value, anything else by its text without regard to case.</summary>
    private static readonly Comparer<JsonNode> Order = Comparer<JsonNode>.Create((a, b) =>
        decimal.TryParse(Doc.Text(a), System.Globalization.CultureInfo.InvariantCulture, out var x)
        && decimal.TryParse(Doc.Text(b), System.Globalization.CultureInfo.InvariantCulture, out var y)
            ? x.CompareTo(y)
            : string.Compare(Doc.Text(a), Doc.Text(b), StringComparison.OrdinalIgnoreCase));
}

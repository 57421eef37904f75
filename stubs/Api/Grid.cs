// Stand-in for the backend API, written for this project: the DevExtreme load options a grid sends
// (skip, take, requireTotalCount, sort, filter) applied to a list of documents.
using System.Text.Json.Nodes;

namespace LorraDex.Api;

public static class Grid
{
    /// <summary>Filters, sorts and pages the rows; answers {"data":[...],"totalCount":n}.</summary>
    public static IResult Load(IEnumerable<JsonObject> rows, IQueryCollection query)
    {
        if (!string.IsNullOrEmpty(query["filter"]))
        {
            var filter = JsonNode.Parse(query["filter"]);
            rows = rows.Where(row => Matches(row, filter));
        }
        if (!string.IsNullOrEmpty(query["sort"]))
        {
            IOrderedEnumerable<JsonObject> sorted = null;
            foreach (var rule in JsonNode.Parse(query["sort"]).AsArray())
            {
                var field = rule is JsonObject o ? Doc.Text(o, "selector") : Doc.Text(rule);
                var desc = rule is JsonObject d && Doc.Text(d, "desc") == "true";
                Func<JsonObject, JsonNode> key = row => Doc.Field(row, field);
                sorted = sorted == null
                    ? desc ? rows.OrderByDescending(key, Order) : rows.OrderBy(key, Order)
                    : desc ? sorted.ThenByDescending(key, Order) : sorted.ThenBy(key, Order);
            }
            rows = sorted ?? rows;
        }
        var all = rows.ToList();
        var page = all.Skip(int.TryParse(query["skip"], out var skip) ? skip : 0);
        if (int.TryParse(query["take"], out var take) && take > 0) page = page.Take(take);
        return Results.Json(new { data = page.ToList(), totalCount = all.Count });
    }

    /// <summary>
    /// A filter is [field, operation, value], [field, value] for equality, ["!", filter], or
    /// filters joined by "and"/"or" ([a, "or", b, ...]; adjacent filters without a word are joined by "and").
    /// </summary>
    private static bool Matches(JsonObject row, JsonNode filter)
    {
        var parts = filter.AsArray();
        if (parts.Count == 2 && Doc.Text(parts[0]) == "!") return !Matches(row, parts[1]);
        if (parts.Count > 0 && parts[0] is JsonArray)
        {
            var result = Matches(row, parts[0]);
            var or = false;
            foreach (var part in parts.Skip(1))
            {
                if (part is not JsonArray) { or = Doc.Text(part).Equals("or", StringComparison.OrdinalIgnoreCase); continue; }
                result = or ? result || Matches(row, part) : result && Matches(row, part);
                or = false;
            }
            return result;
        }
        var text = Doc.Text(row, Doc.Text(parts[0])) ?? "";
        var operation = parts.Count == 2 ? "=" : Doc.Text(parts[1]).ToLowerInvariant();
        var value = Doc.Text(parts[^1]) ?? "";
        return operation switch
        {
            "contains" => text.Contains(value, StringComparison.OrdinalIgnoreCase),
            "notcontains" => !text.Contains(value, StringComparison.OrdinalIgnoreCase),
            "startswith" => text.StartsWith(value, StringComparison.OrdinalIgnoreCase),
            "endswith" => text.EndsWith(value, StringComparison.OrdinalIgnoreCase),
            "<>" => Order.Compare(Doc.Field(row, Doc.Text(parts[0])), parts[^1]) != 0,
            _ => Order.Compare(Doc.Field(row, Doc.Text(parts[0])), parts[^1]) == 0,
        };
    }

    /// <summary>Numbers by value, anything else by its text without regard to case.</summary>
    private static readonly Comparer<JsonNode> Order = Comparer<JsonNode>.Create((a, b) =>
        decimal.TryParse(Doc.Text(a), System.Globalization.CultureInfo.InvariantCulture, out var x)
        && decimal.TryParse(Doc.Text(b), System.Globalization.CultureInfo.InvariantCulture, out var y)
            ? x.CompareTo(y)
            : string.Compare(Doc.Text(a), Doc.Text(b), StringComparison.OrdinalIgnoreCase));
}

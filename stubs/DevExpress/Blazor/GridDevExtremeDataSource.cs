// Stand-in for the DevExpress components, written for this project: a grid data source that asks a
// server for one page at a time, with the DevExtreme load options.
using System.Text.Json;

namespace DevExpress.Blazor;

/// <summary>
/// Rows that a server pages, sorts and filters. The grid calls <c>request</c> with the source URL
/// plus skip, take, requireTotalCount=true and, when set, sort and filter (JSON), and reads
/// <c>{"data":[...],"totalCount":n}</c> from the answer.
/// </summary>
public class GridDevExtremeDataSource<T> : IGridRemoteData
{
    private static readonly JsonSerializerOptions JsonOptions = new(JsonSerializerDefaults.Web);
    private readonly Func<Uri, CancellationToken, Task<Stream>> request;
    private readonly Uri url;

    public GridDevExtremeDataSource(Func<Uri, CancellationToken, Task<Stream>> request, Uri url)
    {
        this.request = request;
        this.url = url;
    }

    async Task<GridPage> IGridRemoteData.LoadAsync(GridQuery query, CancellationToken cancellationToken)
    {
        await using var stream = await request(LoadUri(query), cancellationToken);
        var result = await JsonSerializer.DeserializeAsync<LoadResult>(stream, JsonOptions, cancellationToken);
        return new GridPage(result?.Data?.Cast<object>().ToList() ?? new List<object>(), result?.TotalCount ?? 0);
    }

    private Uri LoadUri(GridQuery query)
    {
        var options = new List<string>();
        if (query.Take > 0)
        {
            options.Add($"skip={query.Skip}");
            options.Add($"take={query.Take}");
        }
        options.Add("requireTotalCount=true");
        if (query.SortField != null)
            options.Add("sort=" + Uri.EscapeDataString($"[{{\"selector\":{Json(query.SortField)},\"desc\":{(query.SortDescending ? "true" : "false")}}}]"));
        // Every word of the search text against every searched column, any of them matching.
        var conditions = query.SearchWords.SelectMany(word => query.SearchFields.Select(field => $"[{Json(field)},\"contains\",{Json(word)}]")).ToList();
        if (conditions.Count > 0)
            options.Add("filter=" + Uri.EscapeDataString("[" + string.Join(",\"or\",", conditions) + "]"));
        var separator = string.IsNullOrEmpty(url.Query) ? "?" : "&";
        return new Uri(url.AbsoluteUri + separator + string.Join("&", options));
    }

    private static string Json(string text) => JsonSerializer.Serialize(text);

    private sealed class LoadResult
    {
        public List<T> Data { get; set; }
        public int TotalCount { get; set; }
    }
}

/// <summary>The item a cell template shows.</summary>
public class GridDataColumnCellDisplayTemplateContext
{
    internal GridDataColumnCellDisplayTemplateContext(object dataItem) => DataItem = dataItem;

    public object DataItem { get; }
}

internal record GridQuery(int Skip, int Take, string SortField, bool SortDescending, IReadOnlyList<string> SearchFields, IReadOnlyList<string> SearchWords);

internal record GridPage(IReadOnlyList<object> Items, int TotalCount);

internal interface IGridRemoteData
{
    Task<GridPage> LoadAsync(GridQuery query, CancellationToken cancellationToken);
}

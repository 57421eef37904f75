// Stand-in for the DevExpress reports, written for this project: the document of a report, read
// from its data object.
using System.Collections;
using System.Globalization;
using System.Reflection;

namespace DevExpress.XtraReports.UI;

/// <summary>
/// A part of a report's document: a list of captioned values (no headers), or a table of a list's
/// items. The data object's plain values come first, then one part for each object or list it holds.
/// </summary>
internal sealed class ReportBlock
{
    // Longer text is taken for picture data (such as a logo in base64), which a plain document can't show.
    private const int LongestText = 1000;

    private ReportBlock(string title, string[] headers)
    {
        Title = title;
        Headers = headers;
    }

    public string Title { get; }
    public string[] Headers { get; }
    public List<string[]> Rows { get; } = new();

    public static IReadOnlyList<ReportBlock> Read(object data)
    {
        var blocks = new List<ReportBlock>();
        if (data == null)
            return blocks;
        if (IsList(data))
            return new[] { Table(null, (IEnumerable)data) };
        var values = Values(null, data);
        if (values.Rows.Count > 0)
            blocks.Add(values);
        foreach (var property in Properties(data.GetType()).Where(p => !IsPlain(p.PropertyType)))
        {
            var value = property.GetValue(data);
            if (IsList(value))
                blocks.Add(Table(property.Name, (IEnumerable)value));
            else if (value != null && value is not byte[])
                blocks.Add(Values(property.Name, value));
        }
        return blocks;
    }

    /// <summary>The document as lines of text: a title, "caption: value" lines, table rows with their cells apart.</summary>
    public static IEnumerable<string> Lines(IEnumerable<ReportBlock> blocks)
    {
        foreach (var block in blocks)
        {
            if (block.Title != null)
                yield return block.Title;
            if (block.Headers != null)
                yield return string.Join("   ", block.Headers);
            foreach (var row in block.Rows)
                yield return block.Headers == null ? row[0] + ": " + row[1] : string.Join("   ", row);
            yield return "";
        }
    }

    private static ReportBlock Values(string title, object item)
    {
        var block = new ReportBlock(title, null);
        foreach (var property in Properties(item.GetType()).Where(p => IsPlain(p.PropertyType)))
        {
            var text = Text(property.GetValue(item));
            if (text.Length <= LongestText)
                block.Rows.Add(new[] { property.Name, text });
        }
        return block;
    }

    private static ReportBlock Table(string title, IEnumerable items)
    {
        var rows = items.Cast<object>().Where(item => item != null).ToList();
        var type = rows.FirstOrDefault()?.GetType();
        if (type == null || IsPlain(type))
        {
            var list = new ReportBlock(title, new[] { "" });
            list.Rows.AddRange(rows.Select(item => new[] { Text(item) }));
            return list;
        }
        var columns = Properties(type).Where(p => IsPlain(p.PropertyType)).ToList();
        var table = new ReportBlock(title, columns.Select(p => p.Name).ToArray());
        table.Rows.AddRange(rows.Select(item => columns.Select(p => Text(p.GetValue(item))).ToArray()));
        return table;
    }

    private static IEnumerable<PropertyInfo> Properties(Type type) =>
        type.GetProperties(BindingFlags.Public | BindingFlags.Instance).Where(p => p.CanRead && p.GetIndexParameters().Length == 0);

    private static bool IsList(object value) => value is IEnumerable and not string and not byte[];

    private static bool IsPlain(Type type)
    {
        type = Nullable.GetUnderlyingType(type) ?? type;
        return type.IsPrimitive || type.IsEnum || type == typeof(string) || type == typeof(decimal)
            || type == typeof(DateTime) || type == typeof(DateTimeOffset) || type == typeof(TimeSpan) || type == typeof(Guid);
    }

    private static string Text(object value) => value switch
    {
        null => "",
        double or float or decimal => ((IFormattable)value).ToString("N2", CultureInfo.CurrentCulture),
        _ => Convert.ToString(value, CultureInfo.CurrentCulture),
    };
}

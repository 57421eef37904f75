// Stand-in for the DevExpress reports, written for this project: writes lines of text as a plain
// PDF (Helvetica, one or more pages), directly and without a PDF library.
using System.Globalization;
using System.Text;

namespace DevExpress.XtraReports.UI;

internal static class PdfText
{
    private const float FontSize = 9;
    private const float Leading = FontSize * 1.25f;

    /// <summary>Sizes are in points; lines too long for the page are wrapped at spaces.</summary>
    public static byte[] Write(IEnumerable<string> lines, float width, float height, float left, float top, float right, float bottom)
    {
        var charsPerLine = Math.Max(10, (int)((width - left - right) / (FontSize * 0.5f)));
        var linesPerPage = Math.Max(1, (int)((height - top - bottom) / Leading));
        var wrapped = lines.SelectMany(line => Wrap(line, charsPerLine)).ToList();
        var pages = wrapped.Chunk(linesPerPage).DefaultIfEmpty(Array.Empty<string>()).ToList();

        // Objects: 1 catalog, 2 page tree, 3 font, then a page and its content stream for each page.
        var objects = new List<string>
        {
            "<< /Type /Catalog /Pages 2 0 R >>",
            $"<< /Type /Pages /Kids [{string.Join(" ", pages.Select((_, i) => $"{4 + 2 * i} 0 R"))}] /Count {pages.Count} >>",
            "<< /Type /Font /Subtype /Type1 /BaseFont /Helvetica /Encoding /WinAnsiEncoding >>",
        };
        for (var i = 0; i < pages.Count; i++)
        {
            objects.Add($"<< /Type /Page /Parent 2 0 R /MediaBox [0 0 {N(width)} {N(height)}] /Resources << /Font << /F1 3 0 R >> >> /Contents {5 + 2 * i} 0 R >>");
            var content = new StringBuilder($"BT /F1 {N(FontSize)} Tf {N(Leading)} TL {N(left)} {N(height - top - FontSize)} Td\n");
            foreach (var line in pages[i])
                content.Append('(').Append(Escape(line)).Append(") Tj T*\n");
            content.Append("ET");
            objects.Add($"<< /Length {content.Length} >>\nstream\n{content}\nendstream");
        }

        var pdf = new MemoryStream();
        var offsets = new List<long>();
        Append(pdf, "%PDF-1.4\n");
        for (var i = 0; i < objects.Count; i++)
        {
            offsets.Add(pdf.Length);
            Append(pdf, $"{i + 1} 0 obj\n{objects[i]}\nendobj\n");
        }
        var xref = pdf.Length;
        Append(pdf, $"xref\n0 {objects.Count + 1}\n0000000000 65535 f \n");
        foreach (var offset in offsets)
            Append(pdf, $"{offset:D10} 00000 n \n");
        Append(pdf, $"trailer\n<< /Size {objects.Count + 1} /Root 1 0 R >>\nstartxref\n{xref}\n%%EOF\n");
        return pdf.ToArray();
    }

    private static IEnumerable<string> Wrap(string line, int width)
    {
        while (line.Length > width)
        {
            var cut = line.LastIndexOf(' ', width);
            if (cut <= 0)
                cut = width;
            yield return line[..cut];
            line = line[cut..].TrimStart();
        }
        yield return line;
    }

    /// <summary>Text as a PDF string in the font's one-byte encoding; what it lacks becomes "?".</summary>
    private static string Escape(string text)
    {
        var escaped = new StringBuilder();
        foreach (var c in text)
        {
            if (c is '(' or ')' or '\\')
                escaped.Append('\\').Append(c);
            else if (c == '€')
                escaped.Append('\x80');
            else
                escaped.Append(c is >= ' ' and < '\x7f' or >= '\xa0' and <= '\xff' ? c : c == '\t' ? ' ' : '?');
        }
        return escaped.ToString();
    }

    private static string N(float value) => value.ToString("0.##", CultureInfo.InvariantCulture);

    // Every character is below 256 here, so Latin-1 writes each as the one byte the font reads.
    private static void Append(Stream stream, string text) => stream.Write(Encoding.Latin1.GetBytes(text));
}

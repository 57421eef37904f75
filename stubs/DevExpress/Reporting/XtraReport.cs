// Stand-in for the DevExpress reports, written for this project. A report renderer is not rebuilt:
// a report's document is the values and lists of its data source, shown as text and tables by
// DxReportViewer and written as plain text pages by ExportToPdfAsync.
using System.Drawing;
using DevExpress.DataAccess.ObjectBinding;
using DevExpress.Drawing;

namespace DevExpress.XtraReports
{
    /// <summary>A report as the viewer takes it.</summary>
    public interface IReport { }
}

namespace DevExpress.Drawing
{
    /// <summary>Page margins, in hundredths of an inch.</summary>
    public class DXMargins
    {
        public int Left { get; set; } = 100;
        public int Right { get; set; } = 100;
        public int Top { get; set; } = 100;
        public int Bottom { get; set; } = 100;
    }
}

namespace DevExpress.DataAccess.ObjectBinding
{
    /// <summary>Hands a report the object it was given, as it stands when <see cref="Fill"/> runs.</summary>
    public class ObjectDataSource
    {
        public string Name { get; set; }
        public object DataSource { get; set; }
        internal object Data { get; private set; }

        public void Fill() => Data = DataSource;
    }
}

namespace DevExpress.XtraReports.UI
{
    public class XtraReport : IReport
    {
        private IReadOnlyList<ReportBlock> document;

        /// <summary>An <see cref="ObjectDataSource"/>, or the object itself.</summary>
        public object DataSource { get; set; }
        public DXMargins Margins { get; set; } = new();

        /// <summary>The page, in hundredths of an inch.</summary>
        public Size PageSize { get; set; } = new(850, 1100);

        /// <summary>Reads the data source into the document that is shown and exported.</summary>
        public void CreateDocument() =>
            document = ReportBlock.Read(DataSource is ObjectDataSource source ? source.Data : DataSource);

        internal IReadOnlyList<ReportBlock> Document
        {
            get
            {
                if (document == null)
                    CreateDocument();
                return document;
            }
        }

        /// <summary>Writes the document as a PDF of plain text pages.</summary>
        public async Task ExportToPdfAsync(Stream stream)
        {
            const float PointsPerUnit = 0.72f;
            var pdf = PdfText.Write(ReportBlock.Lines(Document),
                PageSize.Width * PointsPerUnit, PageSize.Height * PointsPerUnit,
                Margins.Left * PointsPerUnit, Margins.Top * PointsPerUnit, Margins.Right * PointsPerUnit, Margins.Bottom * PointsPerUnit);
            await stream.WriteAsync(pdf);
        }
    }
}

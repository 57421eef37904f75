/*
 * Describes one report being edited: its title, the file's name, content type and address, a query
 * string, and a status.
 */
using LorraDex.BlazorPlate.Enums;

namespace LorraDex.BlazorPlate.Features.Reports.GetReportForEdit;

public class ReportForEdit
{
    public string Title { get; set; }
    public string FileName { get; set; }
    public string ContentType { get; set; }
    public string QueryString { get; set; }
    public string FileUri { get; set; }
    public ReportStatus Status { get; set; }
}

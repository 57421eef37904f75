using DevExpress.XtraReports.UI;

namespace LorraDex.BlazorPlate.Pages.Modules.SellaFen.Reports.Receipts
{
    /// <summary>
    /// The receipt printed after a POS sale; its data source is a ReceiptReportModel.
    /// </summary>
    public class ReceiptReport : XtraReport
    {
    }
}

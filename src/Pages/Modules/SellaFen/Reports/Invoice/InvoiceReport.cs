using DevExpress.XtraReports.UI;

namespace LorraDex.BlazorPlate.Pages.Modules.SellaFen.Reports.Invoice
{
    /// <summary>
    /// The invoice for an order or a prepayment; its data source is an InvoiceReportModel.
    /// </summary>
    public class InvoiceReport : XtraReport
    {
    }
}

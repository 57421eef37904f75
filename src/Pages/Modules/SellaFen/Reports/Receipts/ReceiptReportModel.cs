using LorraDex.BlazorPlate.Pages.Modules.SellaFen.Reports.Invoice;

namespace LorraDex.BlazorPlate.Pages.Modules.SellaFen.Reports.Receipts
{
    /// <summary>
    /// A receipt carries the same seller details, order and lines as an invoice.
    /// </summary>
    public class ReceiptReportModel : InvoiceReportModel
    {
    }
}

using LorraDex.BlazorPlate.Pages.Modules.SellaFen.Reports.Invoice;

namespace LorraDex.BlazorPlate.Pages.Modules.SellaFen.Reports.Order
{
    /// <summary>
    /// An order confirmation carries the same seller details, order and lines as an invoice.
    /// </summary>
    public class OrderReportModel : InvoiceReportModel
    {
    }
}

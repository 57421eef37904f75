using LorraDex.BlazorPlate.Pages.Modules.SellaFen.Reports.Invoice;

namespace LorraDex.BlazorPlate.Pages.Modules.SellaFen.Reports.Offer
{
    /// <summary>
    /// An offer carries the same seller details, order and lines as an invoice.
    /// </summary>
    public class OfferReportModel : InvoiceReportModel
    {
    }
}

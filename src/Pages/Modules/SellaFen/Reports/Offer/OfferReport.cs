using DevExpress.XtraReports.UI;

namespace LorraDex.BlazorPlate.Pages.Modules.SellaFen.Reports.Offer
{
    /// <summary>
    /// The offer made from a basket; its data source is an OfferReportModel.
    /// </summary>
    public class OfferReport : XtraReport
    {
    }
}

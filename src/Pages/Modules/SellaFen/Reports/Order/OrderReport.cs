using DevExpress.XtraReports.UI;

namespace LorraDex.BlazorPlate.Pages.Modules.SellaFen.Reports.Order
{
    /// <summary>
    /// The order confirmation made from a basket; its data source is an OrderReportModel.
    /// </summary>
    public class OrderReport : XtraReport
    {
    }
}

using DevExpress.XtraReports.UI;

namespace LorraDex.BlazorPlate.Pages.Modules.SellaFen.Reports.TodaySales
{
    /// <summary>
    /// The day's sales printed when the register is closed; its data source is a TodaySalesReportModel.
    /// </summary>
    public class TodaySalesReport : XtraReport
    {
    }
}

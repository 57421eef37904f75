using System.Collections.Generic;
using LorraDex.BlazorPlate.Models.SellaFen;

namespace LorraDex.BlazorPlate.Pages.Modules.SellaFen.Reports.TodaySales
{
    /// <summary>
    /// Data for the day's sales report: seller details on top, then the day's transaction logs.
    /// </summary>
    public class TodaySalesReportModel
    {
        public string CVR { get; set; }
        public string CompanyName { get; set; }
        public string Logo { get; set; }
        public string Address { get; set; }
        public string Zip { get; set; }
        public string City { get; set; }
        public List<TransationLogs> TransationLogs { get; set; }
    }
}

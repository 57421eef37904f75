/*
 * Plain data holder for an invoice report, with seller details (CVR, company name, logo, address,
 * zip, city) plus one order and its lines, and no behaviour.
 */
using System.Collections.Generic;
using LorraDex.BlazorPlate.Models.OrderModule;

namespace LorraDex.BlazorPlate.Pages.Modules.SellaFen.Reports.Invoice
{
    public class InvoiceReportModel
    {
        public string CVR { get; set; }
        public string CompanyName { get; set; }
        public string Logo { get; set; }
        public string Address { get; set; }
        public string Zip { get; set; }
        public string City { get; set; }
        public Orders Orders { get; set; }
        public List<OrderLine> OrderLines { get; set; }
    }
}

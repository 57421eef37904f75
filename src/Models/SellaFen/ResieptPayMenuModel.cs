/*
 * Payment menu choices: order type, invoice order type, and email and SMS targets; SendEmail
 * becomes the invoice mail's recipient.
 */
using LorraDex.BlazorPlate.Enums;

namespace LorraDex.BlazorPlate.Models.SellaFen
{
    public class ResieptPayMenuModel
    {
        public PosOrderType PosOrderType { get; set; }
        public PosInvoiceOrderType PosInvoiceOrderType { get; set; }
        public string SendEmail { get; set; }
        public string SendSMS { get; set; }
    }
}

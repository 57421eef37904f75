/*
 * Prepayment form data: Colectedby, Rekv, an amount, and an invoice address. The EmailAddress
 * attribute checks that address only when validation runs.
 */
using System.ComponentModel.DataAnnotations;

namespace LorraDex.BlazorPlate.Models.SellaFen
{
    public class PrePaymentModel
    {
        public string Colectedby { get; set; }
        public string Rekv { get; set; }
        [EmailAddress]
        public string InvoiceMail { get; set; }
        public double Amount { get; set; }
    }
}

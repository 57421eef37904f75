/*
 * One audit row from a POS checkout. BindTansactionLogs writes "Item" rows using Name, ItemNumber
 * and Amount, and an "Order" summary row with one payment flag and its matching amount field.
 * Every row of one sale shares its receipt number and creator.
 */
using System;

namespace LorraDex.BlazorPlate.Models.SellaFen
{
    public class TransationLogs
    {
        public int Id { get; set; }
        public string  Name { get; set; }
        public string ReceiptNumber { get; set; }
        public string TransactionType { get; set; }
        /// <summary>
        /// Amount is not part of TotalAmount, so item rows total 0.
        /// </summary>
        public double Amount { get; set; }
        public string? ItemNumber { get; set; }
        public string?  CreatedBy { get; set; }
        public bool IsCardPayment { get; set; }
        public bool IsMobilePayPayment { get; set; }
        public bool IsCashPayment { get; set; }
        public bool IsInvoiced { get; set; }
        public bool IsOrder { get; set; }
        public bool IsOffer { get; set; }
        public double CardAmount { get; set; }
        public double CashAmount { get; set; }
        public double InvoiceAmount { get; set; }
        public double MobilePayAmount { get; set; }
        public double OrderAmount { get; set; }
        public double OfferAmount { get; set; }
        public DateTime CreatedAt { get; set; }
        /// <summary>
        /// Optional register link; BindTansactionLogs leaves it null.
        /// </summary>
        public Registers? Registers { get; set; }
        /// <summary>
        /// Adds only card, cash, invoice and mobile pay amounts. Order and offer amounts are left
        /// out, so 100 card plus 50 cash gives 150.
        /// </summary>
        public double TotalAmount { get { return CardAmount + CashAmount + InvoiceAmount + MobilePayAmount; } }
    }
}

/*
 * One line in a POS basket. Price and SalePrice are kept separately; order lines and transaction
 * logs use SalePrice. The discount flag and percentage sit beside them, and CreatedAt defaults to
 * the moment of construction.
 */
using System;

namespace LorraDex.BlazorPlate.Models.SellaFen
{
    public class BasketItems
    {
        public int Id { get; set; }
        public int BasketId { get; set; }
        public string? InventoryItem { get; set; } 
        public bool IsVocuher { get; set; }
        public double Price { get; set; }
        public bool IsReturnItem { get; set; }
        public double SalePrice { get; set; }
        public string? ItemeDescription { get; set; }
        public bool IsDiscount { get; set; }
        public double DiscountPercantage { get; set; }
        public DateTime? CreatedAt { get; set; } = DateTime.Now;
    }

}

namespace LorraDex.BlazorPlate.Models.SellaFen
{
    public class BasketDiscounts
    {
        /// <summary>
        /// 0 until the discount is stored; a stored one is updated rather than created again.
        /// </summary>
        public int Id { get; set; }
        /// <summary>
        /// The discounted basket item; left 0 for a discount on the whole basket.
        /// </summary>
        public int BasketItemId { get; set; }
        /// <summary>
        /// The basket of a discount on the whole basket (DiscountComponent.BasketId).
        /// </summary>
        public int BasketId { get; set; }
        /// <summary>
        /// The Discount given, whose percentage the lines then report.
        /// </summary>
        public int DiscountId { get; set; }
    }
}

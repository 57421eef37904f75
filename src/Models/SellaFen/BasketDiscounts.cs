namespace LorraDex.BlazorPlate.Models.SellaFen
{
    public class BasketDiscounts
    {
        /// <summary>
        /// The discounted basket item; left 0 for a discount on the whole basket.
        /// </summary>
        public int BasketItemId { get; set; }
    }
}

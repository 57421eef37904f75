/*
 * Declares discount operations that all use BasketDiscounts: two separate creates, one for a
 * basket and one for a basket item, an item update and a lookup by basket item id.
 */
using System.Threading.Tasks;
using LorraDex.BlazorPlate.Models;
using LorraDex.BlazorPlate.Models.SellaFen;

namespace LorraDex.BlazorPlate.Consumers.SellaFen.BasketDiscount
{
    public interface IBasketDiscountClient
    {
        Task<ResponseModel<object>> CreateBasketDiscount(BasketDiscounts request);
        Task<ResponseModel<BasketDiscounts>> GetBasketDiscountByBasketItemId(int basketItemId);
        Task<ResponseModel<object>> CreateBasketItemDiscount(BasketDiscounts request);
        Task<ResponseModel<object>> UpdateBasketItemDiscount(BasketDiscounts request);

    }
}

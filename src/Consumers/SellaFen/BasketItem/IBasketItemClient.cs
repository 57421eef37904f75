/*
 * Declares basket item operations: listing a basket's items by its id, creating an item, and
 * deleting either one item by id or several by a list of ids.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using LorraDex.BlazorPlate.Models;
using LorraDex.BlazorPlate.Models.SellaFen;

namespace LorraDex.BlazorPlate.Consumers.SellaFen.BasketItem
{
    public interface IBasketItemClient
    {
        Task<ResponseModel<List<BasketItems>>> GetBasketItemsByBasketId(int basketId);
        Task<ResponseModel<BasketItems>> CreateBasketItem(BasketItems request);
        Task<ResponseModel<object>> DeleteBasketItem(int id);
        Task<ResponseModel<object>> DeleteBasketItemList(List<int> basketItemIds);
    }
}

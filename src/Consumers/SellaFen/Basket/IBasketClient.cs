/*
 * Declares basket operations keyed by an int id: list, fetch, create, update and delete, with
 * delete returning an untyped object rather than Baskets.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using LorraDex.BlazorPlate.Models;
using LorraDex.BlazorPlate.Models.SellaFen;

namespace LorraDex.BlazorPlate.Consumers.SellaFen.Basket
{
    public interface IBasketClient
    {
        Task<ResponseModel<List<Baskets>>> GetBaskets();
        Task<ResponseModel<Baskets>> GetBasketsById(int id);
        Task<ResponseModel<Baskets>> CreateBasket(Baskets request);
        Task<ResponseModel<Baskets>> UpdateBasket(Baskets request);
        Task<ResponseModel<object>> DeleteBasket(int id);
    }
}

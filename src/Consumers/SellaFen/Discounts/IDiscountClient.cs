using System.Collections.Generic;
using System.Threading.Tasks;
using LorraDex.BlazorPlate.Models;

namespace LorraDex.BlazorPlate.Consumers.SellaFen.Discounts
{
    /// <summary>
    /// Discount is written as Models.SellaFen.Discount because that namespace is not imported in
    /// this file.
    /// </summary>
    public interface IDiscountClient
    {
        Task<ResponseModel<List<Models.SellaFen.Discount>>> GetDiscounts();
        Task<ResponseModel<Models.SellaFen.Discount>> GetDiscountsById(int id);
        Task<ResponseModel<Models.SellaFen.Discount>> CreateDiscount(Models.SellaFen.Discount request);
        Task<ResponseModel<Models.SellaFen.Discount>> UpdateDiscount(Models.SellaFen.Discount request);
        Task<ResponseModel<object>> DeleteDiscount(int id);
    }
}

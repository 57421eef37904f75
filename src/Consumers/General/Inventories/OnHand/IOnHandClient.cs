using System.Threading.Tasks;
using LorraDex.BlazorPlate.Models;

namespace LorraDex.BlazorPlate.Consumers.General.Inventories.OnHand
{
    public interface IOnHandClient
    {
        /// <summary>
        /// The availability answer is an untyped object, not a bool.
        /// </summary>
        Task<ResponseModel<object>> IsItemAvaible(string item);
    }
}

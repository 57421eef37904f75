/*
 * Declares one check, by item string, whose answer comes back untyped as an object inside a
 * ResponseModel.
 */
using System.Threading.Tasks;
using LorraDex.BlazorPlate.Models;
using LorraDex.BlazorPlate.Models.InventoryModule;

namespace LorraDex.BlazorPlate.Consumers.General.Inventories.OnHand
{
    public interface IOnHandClient
    {
        Task<ResponseModel<object>> IsItemAvaible(string item);
    }
}

/*
 * Declares inventory operations: a Kompas transfer with a string result, an inventory list, a
 * lookup by item and a list for drop-downs.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using LorraDex.BlazorPlate.Models;
using LorraDex.BlazorPlate.Models.InventoryModule;

namespace LorraDex.BlazorPlate.Consumers.General.Inventories
{

    public interface IInventoryClient
    {
        Task<ResponseModel<string>> TransferKompasInventory();
        /// <summary>
        /// Results come as a PagedList, shaped by the given FilterableQuery.
        /// </summary>
        Task<ResponseModel<PagedList<Inventory>>> GetInventories(FilterableQuery filterableQuery);
        Task<ResponseModel<Inventory>> GetInventoryByItem(string item);
        Task<ResponseModel<List<InventoryDropDown>>> GetInventoryDropDownModel();

    }
}

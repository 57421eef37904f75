/*
 * Declares the six customer operations that CustomerClient carries out over HTTP: five issued as
 * GET requests, including a search and a lookup by customer string, plus CreateCustomer as a POST,
 * each wrapped in ResponseModel.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using LorraDex.BlazorPlate.Models;
using LorraDex.BlazorPlate.Models.CustomerModule;

namespace LorraDex.BlazorPlate.Consumers.CustomerModule
{
    public interface ICustomerClient
    {
        Task<ResponseModel<object>> TransferKompasCustomers();
        Task<ResponseModel<List<Customers>>> GetCustomerList();
        Task<ResponseModel<List<CustomerDropDownModel>>> GetCustomerDropDownList();
        Task<ResponseModel<List<CustomerDropDownModel>>> GetCustomersBySearchString(string searchText);
        Task<ResponseModel<Customers>> GetCustomerById(string customer);

        Task<ResponseModel<Customers>> CreateCustomer(Customers customer);

    }
}

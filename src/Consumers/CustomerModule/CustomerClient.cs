/*
 * Calls the customer endpoints of a backend API through the injected IHttpService, one method per
 * route, each naming the "DefaultClient" client. Five methods go through GetAsync and
 * CreateCustomer through PostAsJson. Each result is returned in its ResponseModel with no further
 * handling here.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using LorraDex.BlazorPlate.Contracts.Services;
using LorraDex.BlazorPlate.Models;
using LorraDex.BlazorPlate.Models.CustomerModule;

namespace LorraDex.BlazorPlate.Consumers.CustomerModule
{
    public class CustomerClient : ICustomerClient
    {
        private readonly IHttpService _httpService;
        public CustomerClient(IHttpService httpService)
        {
            _httpService = httpService;
        }

        /// <summary>
        /// Issued as a GET typed as object, so callers get only the wrapper's outcome and no typed
        /// data.
        /// </summary>
        public async Task<ResponseModel<object>> TransferKompasCustomers()
        {
            return await _httpService.GetAsync<object>("Customer/TransferKompasCustomers", "DefaultClient");
        }

        public async Task<ResponseModel<List<Customers>>> GetCustomerList()
        {
            return await _httpService.GetAsync<List<Customers>>("Customer/GetCustomerList", "DefaultClient");
        }
        public async Task<ResponseModel<List<CustomerDropDownModel>>> GetCustomerDropDownList()
        {
            return await _httpService.GetAsync<List<CustomerDropDownModel>>("Customer/GetCustomerListForDropDown", "DefaultClient");
        }

        public async Task<ResponseModel<List<CustomerDropDownModel>>> GetCustomersBySearchString(string searchText)
        {
            // searchText is escaped, as it may hold reserved characters such as "&" or "+". A null
            // becomes an empty searchString value.
            return await _httpService.GetAsync<List<CustomerDropDownModel>>("Customer/GetCustomersBySearchString?searchString="+Uri.EscapeDataString(searchText ?? ""), "DefaultClient");
        }

        /// <summary>
        /// Unlike the search method, the customer value is appended as given, with no escaping. A
        /// null appends nothing after the equals sign.
        /// </summary>
        public async Task<ResponseModel<Customers>> GetCustomerById(string customer)
        {
            return await _httpService.GetAsync<Customers>("Customer/CustomerById?customer="+customer, "DefaultClient");
        }

        /// <summary>
        /// Posts the customer as JSON, passes null as the third argument, and types the response as
        /// Customers.
        /// </summary>
        public async Task<ResponseModel<Customers>> CreateCustomer(Customers customer)
        {
            return await _httpService.PostAsJson<Customers>("Customer/CreateCustomer",customer, null, "DefaultClient");
        }
    }
}

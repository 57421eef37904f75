/*
 * Wraps the Order controller endpoints for creating, looking up and invoicing orders. Each method
 * makes a single GET or POST through the injected IHttpService and returns its ResponseModel
 * unchanged. Lookups pass their keys in the query string, while creation calls post a JSON body.
 * Standard, POS and pre-payment creation use separate endpoints but share the Orders result type.
 */
using System;
using System.Threading.Tasks;
using LorraDex.BlazorPlate.Consumers.OrderModule.Order;
using LorraDex.BlazorPlate.Contracts.Services;
using LorraDex.BlazorPlate.Models;
using LorraDex.BlazorPlate.Models.Identity;
using LorraDex.BlazorPlate.Models.OrderModule;

namespace LorraDex.BlazorPlate.Consumers.OrderModule.Order
{
    public class OrderClient : IOrderClient
    {
        private readonly IHttpService _httpService;

        public OrderClient(IHttpService httpService)
        {
            _httpService = httpService;
        }

        public async Task<ResponseModel<Orders>> CreateOrder(Orders order)
        {
            return await _httpService.PostAsJson<Orders>("Order/CreateOrder", order);
        }

        /// <summary>
        /// trail defaults to null, which string interpolation renders as empty, so the request
        /// always carries a trail parameter, for example orderNo=A1&amp;trail= when none is given.
        /// </summary>
        public async Task<ResponseModel<Orders>> GetOrderByOrderNo(string orderNo, string trail = null)
        {
            return await _httpService.GetAsync<Orders>($"Order/GetOrderByOrderNo?orderNo={orderNo}&trail={trail}");
        }

        public async Task<ResponseModel<Orders>> GetOrderByInvoiceNo(string invoiceNo)
        {
            return await _httpService.GetAsync<Orders>($"Order/GetOrderByInvoiceNo?invoiceNo={invoiceNo}");
        }


        /// <summary>
        /// Sent as a GET with both values in the query; the default empty userName still adds
        /// userName= to the URL.
        /// </summary>
        public async Task<ResponseModel<string>> InvoiceOrder(string orderNo, string userName = "")
        {
            return await _httpService.GetAsync<string>($"Order/InvoiceOrder?orderNo={orderNo}&userName={userName}");
        }

        public async Task<ResponseModel<Orders>> PosCreateOrder(CreateOrderModel createOrderModel)
        {
            return await _httpService.PostAsJson<Orders>("Order/PosCreateOrder", createOrderModel);
        }

        public async Task<ResponseModel<Orders>> PrePaymentOrder(CreateOrderModel order)
        {
            return await _httpService.PostAsJson<Orders>("Order/PrePaymentOrder", order);
        }
    }
}

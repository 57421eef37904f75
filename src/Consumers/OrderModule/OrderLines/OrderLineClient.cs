/*
 * Fetches and adds order lines through the OrderLine controller; each call makes one request via
 * the injected IHttpService and returns its ResponseModel without further handling.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using LorraDex.BlazorPlate.Consumers.OrderModule.OrderLines;
using LorraDex.BlazorPlate.Contracts.Services;
using LorraDex.BlazorPlate.Models;
using LorraDex.BlazorPlate.Models.OrderModule;

namespace LorraDex.BlazorPlate.Consumers.OrderModule.OrderLines
{
    public class OrderLineClient : IOrderLineClient
    {
        private readonly IHttpService _httpService;

        public OrderLineClient(IHttpService httpService)
        {
            _httpService = httpService;
        }

        public async Task<ResponseModel<List<OrderLine>>> GetOrderLineByOrderNo(string orderNo)
        {
            return await _httpService.GetAsync<List<OrderLine>>($"OrderLine/GetOrderLines?orderNo={orderNo}");
        }
        /// <summary>
        /// Narrows the lookup to the lines of one invoice; both orderNo and invoiceNumber are sent,
        /// so the server receives the order key as well as the invoice key.
        /// </summary>
        public async Task<ResponseModel<List<OrderLine>>> GetOrderLineByInvoiceNumber(string orderNo, string invoiceNumber)
        {
            return await _httpService.GetAsync<List<OrderLine>>($"OrderLine/GetOrderLineByInvoiceNumber?orderNo={orderNo}&invoiceNumber={invoiceNumber}");
        }

        /// <summary>
        /// Posts the whole list in one request to AddOrderLines; the result is typed as object, so
        /// no typed payload is read back.
        /// </summary>
        public async Task<ResponseModel<object>> CreateOrderLine(List<OrderLine> orderLines)
        {
            return await _httpService.PostAsJson<object>("OrderLine/AddOrderLines", orderLines);
        }
    }
}

/*
 * Declares reading order lines by order number, or by order number together with an invoice
 * number, and creating a batch of lines in one call.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using LorraDex.BlazorPlate.Models;
using LorraDex.BlazorPlate.Models.OrderModule;

namespace LorraDex.BlazorPlate.Consumers.OrderModule.OrderLines
{
    public interface IOrderLineClient
    {
        Task<ResponseModel<List<OrderLine>>> GetOrderLineByOrderNo(string orderNo);
        Task<ResponseModel<List<OrderLine>>> GetOrderLineByInvoiceNumber(string orderNo,string invoiceNumber);
        Task<ResponseModel<object>> CreateOrderLine(List<OrderLine> orderLines);
    }
}

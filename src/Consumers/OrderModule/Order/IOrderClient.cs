/*
 * Declares order operations: creating an order from Orders or from a CreateOrderModel, fetching by
 * order or invoice number, invoicing and prepayment.
 */
using System.Threading.Tasks;
using LorraDex.BlazorPlate.Models;
using LorraDex.BlazorPlate.Models.OrderModule;

namespace LorraDex.BlazorPlate.Consumers.OrderModule.Order
{
    public interface IOrderClient
    {
        Task<ResponseModel<Orders>> CreateOrder(Orders order);
        Task<ResponseModel<Orders>> PosCreateOrder(CreateOrderModel createOrderModel);

        /// <summary>
        /// trail defaults to null, so callers may pass only the order number.
        /// </summary>
        Task<ResponseModel<Orders>> GetOrderByOrderNo(string orderNo, string trail = null);
        Task<ResponseModel<Orders>> GetOrderByInvoiceNo(string invoiceNo);
        /// <summary>
        /// userName defaults to an empty string, and the result is a string.
        /// </summary>
        Task<ResponseModel<string>> InvoiceOrder(string orderNo, string userName="");
        Task<ResponseModel<Orders>> PrePaymentOrder(CreateOrderModel order);
    }

}

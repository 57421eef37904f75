/*
 * Declares services keyed by receipt number: fetching a print as raw bytes and sending by email or
 * SMS, plus a report email built from a MailRequest.
 */
using System.Threading.Tasks;
using LorraDex.BlazorPlate.Models;
using LorraDex.BlazorPlate.Models.General;

namespace LorraDex.BlazorPlate.Consumers.SellaFen.General
{
    public interface ISellaFenGeneralClient
    {
        Task<ResponseModel<byte[]>> GetOrderPrint(string receiptNumber);
        Task<ResponseModel<object>> SendOrderEmail(string receiptNumber, string email);
        Task<ResponseModel<object>> SendReportOrderEmail(MailRequest mailRequest);

        Task<ResponseModel<object>> SendSMSOrder(string receiptNumber, string paymentType, string number);

    }
}

/*
 * Writes and reads TransationLogs through the injected HTTP service. A batch of logs is posted in
 * one request, and logs are read back either by receipt number or by calendar day.
 */
using LorraDex.BlazorPlate.Contracts.Services;
using LorraDex.BlazorPlate.Models;
using LorraDex.BlazorPlate.Models.SellaFen;

namespace LorraDex.BlazorPlate.Consumers.SellaFen.TransactionLog;

public class TransactionLogClient : ITransactionLogClient
{
    private readonly IHttpService _httpService;
    public TransactionLogClient(IHttpService httpService)
    {
        _httpService = httpService;
    }

    /// <summary>
    /// The whole list goes as one JSON array body in a single POST, and the reply is untyped.
    /// </summary>
    public async Task<ResponseModel<object>> AddTransactionLogList(List<TransationLogs> transactionLogModels)
    {
        return await _httpService.PostAsJson<object>("TransactionLog/AddTransationLogList", transactionLogModels);
    }

    public async Task<ResponseModel<List<TransationLogs>>> GetTransationLogsItemByReceiptNumber(string receiptNumber)
    {
        // The receipt number is concatenated as given. A null value leaves it empty.
        return await _httpService.GetAsync<List<TransationLogs>>("TransactionLog/GetTransationLogsItemByReceiptNumber?receiptNumber=" + receiptNumber);
    }

    public async Task<ResponseModel<List<TransationLogs>>> GetTransationLogsByDate(DateTime date)
    {
        // Only the date part is sent, as two-digit month, two-digit day and four-digit year
        // separated by literal dashes. For example, month 3 and day 5 give "03-05-" followed by
        // the year, and the time of day is dropped.
        return await _httpService.GetAsync<List<TransationLogs>>($"TransactionLog/GetTransationLogsByDate?dateTime={date:MM-dd-yyyy}");
    }
}

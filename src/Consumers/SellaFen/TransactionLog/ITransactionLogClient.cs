/*
 * Declares adding a batch of TransationLogs in one call and reading them back either by receipt
 * number or by a DateTime date, each inside ResponseModel.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using LorraDex.BlazorPlate.Models;
using LorraDex.BlazorPlate.Models.SellaFen;

namespace LorraDex.BlazorPlate.Consumers.SellaFen.TransactionLog
{
    public interface ITransactionLogClient
    {
        Task<ResponseModel<object>> AddTransactionLogList(List<TransationLogs> transactionLogModels);

        Task<ResponseModel<List<TransationLogs>>> GetTransationLogsItemByReceiptNumber(string receiptNumber);
        Task<ResponseModel<List<TransationLogs>>> GetTransationLogsByDate(DateTime date);

    }
}

/*
 * Requests order receipts and order notifications from the SellaFenGeneral endpoints. Most calls
 * add the app's base URI, taken from the injected NavigationManager, to the query so the server
 * receives it with each request. Print, e-mail and SMS requests are GETs keyed by receipt number,
 * and the report e-mail posts a MailRequest body.
 */
using LorraDex.BlazorPlate.Contracts.Services;
using LorraDex.BlazorPlate.Models;
using LorraDex.BlazorPlate.Models.General;
using Microsoft.AspNetCore.Components;

namespace LorraDex.BlazorPlate.Consumers.SellaFen.General;

public class SellaFenGeneralClient : ISellaFenGeneralClient
{
    private readonly IHttpService _httpService;
    /// <summary>
    /// Supplies BaseUri, the app's absolute base address, which is appended to the print and order
    /// e-mail queries.
    /// </summary>
    private readonly NavigationManager _navigationManager;

    public SellaFenGeneralClient(IHttpService httpService, NavigationManager navigationManager)
    {
        _httpService = httpService;
        _navigationManager = navigationManager;
    }

    /// <summary>
    /// The reply payload is read as a byte array. The receipt number and base URI are concatenated
    /// as given.
    /// </summary>
    public async Task<ResponseModel<byte[]>> GetOrderPrint(string receiptNumber)
    {
        return await _httpService.GetAsync<byte[]>("SellaFenGeneral/GetOrderPrint?receiptNumber=" + receiptNumber + "&baseUrl=" + _navigationManager.BaseUri);
    }

    public async Task<ResponseModel<object>> SendOrderEmail(string receiptNumber, string email)
    {
        // The receipt number and base URI go into the query string as they are; the e-mail is
        // escaped, as it may hold "+" or "&".
        return await _httpService.GetAsync<object>($"SellaFenGeneral/SendOrderEmail?receiptNumber={receiptNumber}&baseUrl={_navigationManager.BaseUri}&email={Uri.EscapeDataString(email ?? "")}");
    }

    /// <summary>
    /// Returns PostAsJson's task directly rather than awaiting it. An exception thrown
    /// synchronously by PostAsJson therefore surfaces at the call instead of inside the returned
    /// task.
    /// </summary>
    public Task<ResponseModel<object>> SendReportOrderEmail(MailRequest mailRequest)
    {
        return _httpService.PostAsJson<object>("SellaFenGeneral/SendReportOrderEmail", mailRequest);
    }

    /// <summary>
    /// Only the number is escaped, so a leading "+" survives. For example, "+123" becomes "%2B123",
    /// and a null number becomes an empty value.
    /// </summary>
    public async Task<ResponseModel<object>> SendSMSOrder(string receiptNumber, string paymentType, string number)
    {
        return await _httpService.GetAsync<object>($"SellaFenGeneral/SendSMSOrder?receiptNumber={receiptNumber}&paymentType={paymentType}&number={Uri.EscapeDataString(number ?? "")}");
    }
}

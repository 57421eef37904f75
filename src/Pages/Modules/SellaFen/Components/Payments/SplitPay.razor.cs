/*
 * Pays the selected basket partly in cash and partly by card. On start it reads the main register
 * from local storage to learn whether the register is manual. It then loads the basket's items,
 * totals their sale prices and sets the card part to the whole total. SplitPayment checks the
 * basket, the sum and the register, charges the card part on the terminal unless the register is
 * manual, and then creates a split-payment order holding both amounts. PaymentFlow and
 * IsPaymentSuccess then switch the view. IsChangedEvent builds the receipt from freshly fetched
 * data and prints, e-mails or texts it.
 */
using System.Security.Claims;
using Blazored.LocalStorage;
using Blazored.Toast.Services;
using DevExpress.XtraReports.UI;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Authorization;
using LorraDex.BlazorPlate.Consumers.SellaFen.Bambora;
using LorraDex.BlazorPlate.Consumers.SellaFen.BasketItem;
using LorraDex.BlazorPlate.Consumers.SellaFen.General;
using LorraDex.BlazorPlate.Consumers.SellaFen.Register;
using LorraDex.BlazorPlate.Consumers.General.Company;
using LorraDex.BlazorPlate.Consumers.OrderModule.Order;
using LorraDex.BlazorPlate.Consumers.OrderModule.OrderLines;
using LorraDex.BlazorPlate.Enums;
using LorraDex.BlazorPlate.Helpers;
using LorraDex.BlazorPlate.Models.SellaFen;
using LorraDex.BlazorPlate.Models.SellaFen.BamboraModel;
using LorraDex.BlazorPlate.Models.OrderModule;
using LorraDex.BlazorPlate.Providers;
using LorraDex.BlazorPlate.Services;

namespace LorraDex.BlazorPlate.Pages.Modules.SellaFen.Components.Payments;

/// <summary>
/// The "Split betaling" tab: the basket is paid partly in cash and partly by card. The card part
/// goes through the register's terminal unless the register is manual (POSTerminal Mannuly); the order
/// is then created with both amounts, and the receipt is handed out as on the other pay tabs.
/// </summary>
public partial class SplitPay : ComponentBase
{
    [Parameter] public EventCallback<int> TabChange { get; set; }
    [Inject] private IBamboraService BamboraService { get; set; }
    [Inject] private ILocalStorageService LocalStorageService { get; set; }
    [Inject] private IBasketItemClient BasketItemClient { get; set; }
    [Inject] private IToastService ToastService { get; set; }
    [Inject] private AuthenticationStateProvider AuthenticationStateProvider { get; set; }
    [Inject] private IOrderClient OrderClient { get; set; }
    [Inject] private ISellaFenGeneralClient SellaFenGeneralClient { get; set; }
    [Inject] private AppState AppState { get; set; }
    [Inject] private LoadingService LoadingService { get; set; }
    [Inject] private IRegisterClient RegisterClient { get; set; }
    [Inject] private ICompanyInformationClient CompanyInformationClient { get; set; }
    [Inject] private IOrderLineClient OrderLineClient { get; set; }

    /// <summary>
    /// Read from local storage at start; null when no basket is selected, and then no items are
    /// loaded.
    /// </summary>
    private Baskets Basket;
    private List<BasketItems> basketItems = new();
    /// <summary>
    /// The sum of the items' SalePrice; it stays 0 when there is no basket or the items failed to
    /// load.
    /// </summary>
    private double AmountToPay;
    private SplitPaymentModel splitPaymentModel = new();
    /// <summary>
    /// True only when the register loaded and its POSTerminal equals the manual value; any failure
    /// to read the register leaves it false, so the terminal is used.
    /// </summary>
    private bool IsManualPayment;
    /// <summary>0 the amounts and pay button, 1 payment received, 2 the terminal's refusal.</summary>
    private int PaymentFlow;
    /// <summary>
    /// Null until a payment is tried; false after a terminal refusal, true once the order exists.
    /// </summary>
    private bool? IsPaymentSuccess;
    private string AnswerFromTerminal;
    /// <summary>
    /// The created order; receipts can be built only while it is set.
    /// </summary>
    private Orders invoiceOrder;
    /// <summary>
    /// Set by a print request; the report to print is held in Report.
    /// </summary>
    private bool IsPrint;
    private XtraReport Report = new();

    protected override async Task OnInitializedAsync()
    {
        // With no main register in storage, the manual check is skipped and IsManualPayment stays
        // false.
        var mainRegister = await LocalStorageService.GetItemAsync<MainRegister>("MainRegister");
        if (mainRegister != null)
        {
            // RegisterId is read with Value, so a stored register without an id throws here.
            var registerResponse = await RegisterClient.GetRegistersById(mainRegister.RegisterId.Value);
            if (registerResponse.Success)
            {
                IsManualPayment = registerResponse.Data.POSTerminal == (int)POSTerminalEnum.Mannuly;
            }
        }

        // The loader is raised only after the register lookup, so that lookup runs without the
        // overlay.
        LoadingService.IsLoading = true;
        Basket = await LocalStorageService.GetItemAsync<Baskets>("selectedBasket");
        if (Basket != null)
        {
            var basketResponse = await BasketItemClient.GetBasketItemsByBasketId(Basket.Id);
            if (basketResponse.Success)
            {
                basketItems = basketResponse.Data;
            }
            else
            {
                // On a failed load the items stay empty, so the total below is 0 and SplitPayment
                // later refuses to pay.
                ToastService.ShowError(basketResponse.Message);
            }
            // For example, items priced 100 and 49.95 give 149.95, which becomes the card part.
            AmountToPay = basketItems.Sum(x => x.SalePrice);
            // Nothing is paid in cash until the cashier says so: the card part starts as the total.
            splitPaymentModel.CardAmount = AmountToPay;
        }
        LoadingService.IsLoading = false;
        // Sent even when no basket was found.
        await AppState.SendMessage("RefreshBasket");
    }

    /// <summary>The card part follows the cash part, so the two keep covering the total; it never goes below 0.</summary>
    private void CashAmountChanged(double cashAmount)
    {
        splitPaymentModel.CashAmount = cashAmount;
        // For example, a total of 200 with cash 50 gives card 150; cash 250 gives card 0, so the
        // sum check in SplitPayment then fails.
        splitPaymentModel.CardAmount = Math.Max(0, AmountToPay - cashAmount);
    }

    private async Task SplitPayment()
    {
        // An empty basket, including one that never loaded, stops here before any charge.
        if (basketItems.Count <= 0)
        {
            ToastService.ShowError("Kurven er tom");
            return;
        }
        // Both sides are rounded to 2 decimals, so a sum that differs only by binary
        // floating-point noise still matches the total to the cent.
        if (Math.Round(splitPaymentModel.CashAmount + splitPaymentModel.CardAmount, 2) != Math.Round(AmountToPay, 2))
        {
            ToastService.ShowError("Kontant og kort beløb skal tilsammen være " + AmountToPay.ToString("N2"));
            return;
        }
        // Re-read here, so the check reflects local storage at the moment of paying rather than at
        // start-up.
        var mainRegister = await LocalStorageService.GetItemAsync<MainRegister>("MainRegister");
        if (mainRegister == null)
        {
            ToastService.ShowError("Kassen er ikke startet");
            return;
        }

        try
        {
            LoadingService.IsLoading = true;
            // A manual register skips the terminal and goes straight to creating the order.
            if (!IsManualPayment)
            {
                var terminalPaymentReqest = new TerminalPaymentReqest();
                // Only the card part is charged, in DKK; the cash part never reaches the terminal,
                // and a card part of 0 is still sent.
                terminalPaymentReqest.PaymentModel.amounts.@base = splitPaymentModel.CardAmount;
                terminalPaymentReqest.PaymentModel.amounts.currencySymbol = "DKK";
                terminalPaymentReqest.RegisterId = mainRegister.RegisterId.Value;
                var paymentResponse = await BamboraService.TerminalPayment(terminalPaymentReqest);
                if (!paymentResponse.Success)
                {
                    // Flow 2 shows the terminal's answer, and no order is created for the refused
                    // charge.
                    PaymentFlow = 2;
                    AnswerFromTerminal = paymentResponse.Message;
                    IsPaymentSuccess = false;
                    ToastService.ShowError(paymentResponse.Message);
                    LoadingService.IsLoading = false;
                    return;
                }
            }

            // The user id comes from the NameIdentifier claim and is null when that claim is
            // absent.
            var authState = await AuthenticationStateProvider.GetAuthenticationStateAsync();
            var userId = authState.User.FindFirst(c => c.Type == ClaimTypes.NameIdentifier)?.Value;
            // Reached only after the terminal accepts, or at once on a manual register; the order
            // carries both parts so that it records the split.
            var orderResponse = await OrderClient.PosCreateOrder(new CreateOrderModel
            {
                BasketId = Basket.Id,
                UserId = userId,
                PosOrderType = (int)OrderType.Cash,
                Orders = PosCommonLogic.BindOrderModel((int)OrderType.Cash),
                IsInvoice = true,
                PaymentType = (int)PaymentType.Split,
                RegisterId = mainRegister.RegisterId.Value,
                CashAmount = splitPaymentModel.CashAmount,
                CardAmount = splitPaymentModel.CardAmount
            });
            if (!orderResponse.Success)
            {
                // At this point the card may already have been charged while no order exists, so
                // both an info toast and an error toast are shown.
                ToastService.ShowInfo("Betalingen er modtaget men noget gik galt ved oprettelse af ordren");
                ToastService.ShowError(orderResponse.Message);
                LoadingService.IsLoading = false;
                return;
            }
            invoiceOrder = orderResponse.Data;
            IsPaymentSuccess = true;
            PaymentFlow = 1;
            LoadingService.IsLoading = false;
            // The basket is refreshed only once the order exists.
            await AppState.SendMessage("RefreshBasket");
        }
        catch (Exception)
        {
            // Clears the loader so the overlay does not stay up, then rethrows the exception to
            // the caller.
            LoadingService.IsLoading = false;
            throw;
        }
    }

    protected async Task IsChangedFailEvent(ResieptPayFailedMenuModel resieptPayFailedMenuModel)
    {
        // Try again reruns the whole payment, terminal charge included; any other choice does
        // nothing here.
        if (resieptPayFailedMenuModel.IsTryAgain)
        {
            await SplitPayment();
        }
    }

    /// <summary>Prints, e-mails or texts the receipt of the order; failures leave the order as it is.</summary>
    protected async Task IsChangedEvent(ResieptPayMenuModel resieptPayMenuModel)
    {
        // A receipt needs a created order; without one the request is ignored.
        if (invoiceOrder == null)
        {
            return;
        }
        LoadingService.IsLoading = true;
        var companyResponse = await CompanyInformationClient.GetCompanyInformation();
        // The order and its lines are fetched again by order number and Trail, rather than reused
        // from invoiceOrder.
        var orderResponse = await OrderClient.GetOrderByOrderNo(invoiceOrder.OrderNo, invoiceOrder.Trail.ToString());
        var orderLinesResponse = await OrderLineClient.GetOrderLineByInvoiceNumber(invoiceOrder.OrderNo, invoiceOrder.Trail.ToString());
        LoadingService.IsLoading = false;
        // If any of the three fetches fails, the order stands and only a toast reports that the
        // receipt failed.
        if (!companyResponse.Success || !orderResponse.Success || !orderLinesResponse.Success)
        {
            ToastService.ShowError("Ordren er oprettet. Noget gik galt under udskrift.");
            return;
        }
        Report = PosCommonLogic.GetRecriptReport(companyResponse.Data, orderResponse.Data, orderLinesResponse.Data);

        // Printing only sets IsPrint with the report ready, and returns without changing tab.
        if (resieptPayMenuModel.PosOrderType == PosOrderType.PrintOrder)
        {
            IsPrint = true;
            return;
        }
        // E-mail sends a report built from the fetched data. Any other choice sends a text naming
        // the Voucher, or the order number when Voucher is empty, with the label "Split".
        var response = resieptPayMenuModel.PosOrderType == PosOrderType.EmailOrder
            ? await SellaFenGeneralClient.SendReportOrderEmail(await PosCommonLogic.GenerateInvoiceEmailReport(resieptPayMenuModel, companyResponse, orderResponse, Report))
            : await SellaFenGeneralClient.SendSMSOrder(string.IsNullOrEmpty(invoiceOrder.Voucher) ? invoiceOrder.OrderNo : invoiceOrder.Voucher, "Split", resieptPayMenuModel.SendSMS);
        if (!response.Success)
        {
            ToastService.ShowError("Ordren er oprettet men noget gik galt ved afsendelse");
            return;
        }
        // Tab 0 is reached only after an e-mail or text has been sent successfully.
        await TabChange.InvokeAsync(0);
    }
}

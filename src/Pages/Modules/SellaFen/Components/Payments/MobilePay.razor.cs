/*
 * Takes a MobilePay payment for the basket selected in local storage, either through a Bambora
 * card terminal or by manual confirmation, then creates the order and delivers a receipt. On start
 * it reads the stored register to choose the manual or terminal mode, loads the basket items and
 * sums their sale prices into the amount to pay. Either payment path creates the order and sets
 * invoiceOrder, IsPaymentSuccess and PaymentFlow. IsChangedEvent then uses that stored order to
 * print, email or text the receipt. Each step sets LoadingService.IsLoading while it works and
 * clears it when done.
 */
using System.Security.Claims;
using Blazored.LocalStorage;
using Blazored.Toast.Services;
using DevExpress.Blazor.Reporting.Models;
using DevExpress.XtraReports.UI;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Authorization;
using Microsoft.JSInterop;
using MudBlazor;
using LorraDex.BlazorPlate.Consumers.SellaFen.Bambora;
using LorraDex.BlazorPlate.Consumers.SellaFen.BasketItem;
using LorraDex.BlazorPlate.Consumers.SellaFen.General;
using LorraDex.BlazorPlate.Consumers.SellaFen.Register;
using LorraDex.BlazorPlate.Consumers.General.Company;
using LorraDex.BlazorPlate.Consumers.OrderModule.Order;
using LorraDex.BlazorPlate.Consumers.OrderModule.OrderLines;
using LorraDex.BlazorPlate.Enums;
using LorraDex.BlazorPlate.Helpers;
using LorraDex.BlazorPlate.Models;
using LorraDex.BlazorPlate.Models.SellaFen;
using LorraDex.BlazorPlate.Models.SellaFen.BamboraModel;
using LorraDex.BlazorPlate.Models.General;
using LorraDex.BlazorPlate.Models.OrderModule;
using LorraDex.BlazorPlate.Pages.Modules.SellaFen.Reports.Receipts;
using LorraDex.BlazorPlate.Pages.Modules.Shared;
using LorraDex.BlazorPlate.Providers;
using LorraDex.BlazorPlate.Services;

namespace LorraDex.BlazorPlate.Pages.Modules.SellaFen.Components.Payments;

public partial class MobilePay : ComponentBase
{
    /// <summary>
    /// Raised with 0 after an emailed or texted receipt is sent, but not after printing.
    /// </summary>
    [Parameter]
    public EventCallback<int> TabChange { get; set; }
    [Inject] private IBamboraService BamboraService { get; set; }

    /// <summary>
    /// Sum of SalePrice over basketItems, sent to the terminal as the base amount; reset to 0 once
    /// a receipt action has run.
    /// </summary>
    private double AmountToPay = 0;

    [Inject] private ILocalStorageService LocalStorageService { get; set; }
    [Inject] private IBasketItemClient BasketItemClient { get; set; }
    [Inject] private IToastService ToastService { get; set; }
    [Inject] private AuthenticationStateProvider AuthenticationStateProvider { get; set; }
    [Inject] private IOrderClient OrderClient { get; set; }
    [Inject] private ISellaFenGeneralClient SellaFenGeneralClient { get; set; }
    [Inject] private IJSRuntime Js { get; set; }
    [Inject] private AppState AppState { get; set; }
    [Inject] private LoadingService LoadingService { get; set; }
    [Inject] private IRegisterClient RegisterClient { get; set; }
    [Inject] private ICompanyInformationClient CompanyInformationClient { get; set; }
    [Inject] private IOrderLineClient OrderLineClient { get; set; }

    /// <summary>
    /// The starting text is replaced by the terminal's message whenever a terminal payment fails.
    /// </summary>
    private string AnswerFromTerminal = "Kortet er stjålet";

    /// <summary>
    /// Null until a payment attempt; true once an order exists; false only after a refused terminal
    /// payment, since the manual path never sets false.
    /// </summary>
    private bool? IsPaymentSuccess;

    /// <summary>
    /// Replaced from the "selectedBasket" entry; when nothing is stored it becomes null and
    /// basketItems stays empty, so the empty-basket guards stop both payment paths before
    /// BindOrderModel reads Basket.Id.
    /// </summary>
    private Baskets Basket = new();
    private List<BasketItems> basketItems = new();

    /// <summary>
    /// Set to true only when the basket total is negative, and never set back to false in this
    /// class.
    /// </summary>
    private bool IsReturnModule { get; set; } = false;

    /// <summary>
    /// Order returned by PosCreateOrder; IsChangedEvent skips all receipt actions while it is null.
    /// </summary>
    private Models.OrderModule.Orders invoiceOrder;

    protected override async Task OnInitializedAsync()
    {
        var registerLocal = await LocalStorageService.GetItemAsync<MainRegister>("MainRegister");
        if (registerLocal != null)
        {
            // The register is fetched again by its stored id, so the payment mode comes from the
            // server record rather than the cached copy.
            var registerResponse = await RegisterClient.GetRegistersById(registerLocal.RegisterId.Value);
            if (registerResponse.Success)
            {
                // A register flagged with POSMobilePay Mannuly gets the manual confirmation button.
                // Any other value gets the terminal button. If no register is stored, the flag
                // stays false and the terminal path is used.
                IsManualPayment = registerResponse.Data.POSMobilePay == (int)POSMobilePayEnum.Mannuly;
                StateHasChanged();
            }
        }

        // Items are loaded before the RefreshBasket message, so anything reacting to it sees the
        // basket already read.
        await GetBasketItems();
        await AppState.SendMessage("RefreshBasket");
    }

    private async Task GetBasketItems()
    {
        LoadingService.IsLoading = true;
        Basket = await LocalStorageService.GetItemAsync<Baskets>("selectedBasket");
        if (Basket != null)
        {
            var basketItemResponse = await BasketItemClient.GetBasketItemsByBasketId(Basket.Id);
            if(basketItemResponse.Success)
            {
                // On failure the previous list is kept (empty on first load), and the total below
                // is still computed from it.
                basketItems = basketItemResponse.Data;
            }
            else
            {
                ToastService.ShowError(basketItemResponse.Message);
            }

            // Example: items priced 100 and -150 give -50, which switches on the return mode.
            AmountToPay = basketItems.Sum(x => x.SalePrice);
            if (AmountToPay < 0)
            {
                IsReturnModule = true;
            }
        }

        LoadingService.IsLoading = false;
    }

    /// <summary>
    /// Refuses an empty basket or an unstarted register, charges AmountToPay in DKK on the
    /// register's terminal, and only after the terminal accepts creates the order.
    /// </summary>
    private async Task TerminalPayment()
    {
        try
        {
            if (basketItems.Count <= 0)
            {
                ToastService.ShowError("Kurven er tom");
                return;
            }

            var registerLocal = await LocalStorageService.GetItemAsync<MainRegister>("MainRegister");
            if (registerLocal == null)
            {
                ToastService.ShowError("Kassen er ikke startet");
                return;
            }

            LoadingService.IsLoading = true;
            var terminalPaymentReqest = new TerminalPaymentReqest();
            // The @ prefix lets the keyword base be used as a member name.
            terminalPaymentReqest.PaymentModel.amounts.@base = AmountToPay;
            terminalPaymentReqest.PaymentModel.amounts.currencySymbol = "DKK";
            terminalPaymentReqest.RegisterId = registerLocal.RegisterId.Value;
            var paymentResponse = await BamboraService.TerminalPayment(terminalPaymentReqest);

            if (paymentResponse.Success)
            {
                var authState = await AuthenticationStateProvider.GetAuthenticationStateAsync();
                var claimsPrincipal = authState.User;
                // If the NameIdentifier claim is absent, userId is null and is passed on
                // unchanged.
                var userId = claimsPrincipal.FindFirst(c => c.Type == ClaimTypes.NameIdentifier)?.Value;
                var createOrderModel = BindOrderModel(terminalPaymentReqest.RegisterId, userId);

                var invoiceOrderResponse = await OrderClient.PosCreateOrder(createOrderModel);
                // The money has already been taken at this point, so the toasts say so, and
                // IsPaymentSuccess and PaymentFlow are left unchanged.
                if (!invoiceOrderResponse.Success)
                {
                    ToastService.ShowInfo("Betalingen er modtaget men noget gik galt ved oprettelse af ordren");
                    ToastService.ShowError(invoiceOrderResponse.Message);
                    LoadingService.IsLoading = false;
                    return;
                }

                invoiceOrder = invoiceOrderResponse.Data;
                IsPaymentSuccess = true;
                // PaymentFlow is 0 before any attempt, 1 after an order is created and 2 after a
                // terminal refusal.
                PaymentFlow = 1;
            }
            else
            {
                PaymentFlow = 2;
                AnswerFromTerminal = paymentResponse.Message;
                IsPaymentSuccess = false;
                ToastService.ShowError(paymentResponse.Message);
            }

            LoadingService.IsLoading = false;
        }
        catch (Exception)
        {
            // Clears the loading flag before rethrowing so the busy state does not stay on after
            // an exception.
            LoadingService.IsLoading = false;
            throw;
        }
    }

    private int PaymentFlow = 0;

    /// <summary>
    /// Uses the same guards and order creation as TerminalPayment but makes no terminal call; the
    /// operator's confirmation stands in for it.
    /// </summary>
    private async Task MannualPayment()
    {
        try
        {
            if (basketItems.Count <= 0)
            {
                ToastService.ShowError("Kurven er tom");
                return;
            }

            var registerLocal = await LocalStorageService.GetItemAsync<MainRegister>("MainRegister");
            if (registerLocal == null)
            {
                ToastService.ShowError("Kassen er ikke startet");
                return;
            }

            LoadingService.IsLoading = true;

            var authState = await AuthenticationStateProvider.GetAuthenticationStateAsync();
            var claimsPrincipal = authState.User;
            var userId = claimsPrincipal.FindFirst(c => c.Type == ClaimTypes.NameIdentifier)?.Value;
            var createOrderModel = BindOrderModel(registerLocal.RegisterId.Value, userId);

            var invoiceOrderResponse = await OrderClient.PosCreateOrder(createOrderModel);
            if (!invoiceOrderResponse.Success)
            {
                ToastService.ShowInfo("Betalingen er modtaget men noget gik galt ved oprettelse af ordren");
                ToastService.ShowError(invoiceOrderResponse.Message);
                LoadingService.IsLoading = false;
                return;
            }

            invoiceOrder = invoiceOrderResponse.Data;
            IsPaymentSuccess = true;
            PaymentFlow = 1;

            LoadingService.IsLoading = false;
        }
        catch (Exception)
        {
            LoadingService.IsLoading = false;
            throw;
        }
    }


    /// <summary>
    /// Every order built here is a Cash POS order paid by MobilePay and marked as an invoice, with
    /// its order lines built by PosCommonLogic for the Cash type.
    /// </summary>
    private CreateOrderModel BindOrderModel(int registerId, string userId)
    {
        return new CreateOrderModel
        {
            BasketId = Basket.Id,
            UserId = userId,
            PosOrderType = (int)OrderType.Cash,
            Orders = PosCommonLogic.BindOrderModel((int)OrderType.Cash),
            IsInvoice = true,
            PaymentType = (int)PaymentType.MobilePay,
            RegisterId = registerId
        };
    }
    /// <summary>
    /// A retry always goes through the terminal path; when IsTryAgain is false nothing happens.
    /// </summary>
    protected async Task IsChangedFailEvent(ResieptPayFailedMenuModel resieptPayFailedMenuModel)
    {
        if (resieptPayFailedMenuModel.IsTryAgain)
        {
            await TerminalPayment();
        }
    }

    /// <summary>
    /// The amount reset and basket refresh run even when SuccessActions stopped early on an error.
    /// </summary>
    protected async Task IsChangedEvent(ResieptPayMenuModel resieptPayMenuModel)
    {
        LoadingService.IsLoading = true;
        if (invoiceOrder != null)
        {
            await SuccessActions(invoiceOrder, resieptPayMenuModel);
        }

        LoadingService.IsLoading = false;
        AmountToPay = 0;
        await AppState.SendMessage("RefreshBasket");
    }

    private async Task SuccessActions(Models.OrderModule.Orders orders, ResieptPayMenuModel resieptPayMenuModel)
    {
        // The receipt number is the voucher when one is set, otherwise the order number, and the
        // order id if both are empty; for example, an empty OrderNo with no voucher and Id 42
        // gives "42". Only the SMS branch uses it.
        var invoiceNumber = orders.OrderNo;
        if (!string.IsNullOrEmpty(orders.Voucher))
        {
            invoiceNumber = orders.Voucher;
        }

        if (string.IsNullOrEmpty(invoiceNumber))
        {
            invoiceNumber = orders.Id.ToString();
        }

        // Company data, the order and its lines are fetched in turn; the first failure shows a
        // toast and stops, because the order already exists and only the receipt is lost.
        var companyResponse = await CompanyInformationClient.GetCompanyInformation();
        if (!companyResponse.Success)
        {
            ToastService.ShowError("Ordren er oprettet. Noget gik galt under udskrift.");
            return;
        }

        var company = companyResponse.Data;
        // The order and its lines are looked up by order number together with Trail converted to a
        // string.
        var orderResponse = await OrderClient.GetOrderByOrderNo(orders.OrderNo, orders.Trail.ToString());
        if (!orderResponse.Success)
        {
            ToastService.ShowError("Ordren er oprettet. Noget gik galt under udskrift.");
            return;
        }

        var orderLinesResponse = await OrderLineClient.GetOrderLineByInvoiceNumber(orders.OrderNo, orders.Trail.ToString());
        if (!orderLinesResponse.Success)
        {
            ToastService.ShowError("Ordren er oprettet. Noget gik galt under udskrift.");
            return;
        }

        var receiptReport = PosCommonLogic.GetRecriptReport(company, orderResponse.Data, orderLinesResponse.Data);

        // Print means an on-screen printable receipt.
        if (resieptPayMenuModel.PosOrderType == PosOrderType.PrintOrder)
        {
            IsPrint = true;
            Report = receiptReport;
          
            // The component is asked to re-render with the receipt report before the viewer's
            // search, parameters and document map panels are hidden.
            StateHasChanged();
            Viewer.TabPanelModel[TabContentKind.Search].Visible = false;
            Viewer.TabPanelModel[TabContentKind.Parameters].Visible = false;
            Viewer.TabPanelModel[TabContentKind.DocumentMap].Visible = false;
        }
        else if (resieptPayMenuModel.PosOrderType == PosOrderType.EmailOrder)
        {
            // The email is built from the full company and order responses together with the same
            // receipt report used for printing.
            var mailModel =
                await PosCommonLogic.GenerateInvoiceEmailReport(resieptPayMenuModel, companyResponse, orderResponse, receiptReport);

            var responseMail = await SellaFenGeneralClient.SendReportOrderEmail(mailModel);

            if (!responseMail.Success)
            {
                ToastService.ShowError("Ordren er oprettet men noget gik galt ved afsendelse af mail");
                return;
            }

            // Returns to tab 0 only after the mail is accepted; on failure the toast is shown and
            // the tab stays.
            await TabChange.InvokeAsync(0);
        }
        else if (resieptPayMenuModel.PosOrderType == PosOrderType.SendOrder)
        {
            // The SMS carries the chosen receipt number, a fixed "MobilePay" label and the SendSMS
            // value from the receipt menu.
            var response =
                await SellaFenGeneralClient.SendSMSOrder(invoiceNumber, "MobilePay", resieptPayMenuModel.SendSMS);

            if (!response.Success)
            {
                ToastService.ShowError("Ordren er oprettet men noget gik galt ved afsendelse af SMS");
                return;
            }

            await TabChange.InvokeAsync(0);
        }
    }

    /// <summary>
    /// Accessed only in the print branch, after the re-render has been requested.
    /// </summary>
    private DevExpress.Blazor.Reporting.DxReportViewer Viewer { get; set; }
    /// <summary>
    /// Starts as an empty report and is replaced by the receipt report when printing is chosen.
    /// </summary>
    private XtraReport Report { get; set; } = new XtraReport();

    /// <summary>
    /// Set during initialisation from the register's POSMobilePay setting.
    /// </summary>
    private bool IsManualPayment = false;
    /// <summary>
    /// Set to true only in the print branch and never reset in this class.
    /// </summary>
    private bool IsPrint = false;
}

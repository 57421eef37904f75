/*
 * Runs the card-payment step of a point-of-sale screen for the basket kept in local storage. On
 * start it reads the main register to choose between sending the amount to a card terminal and
 * recording a payment taken by hand, then loads the basket's items and sums their sale prices into
 * the amount to pay. Either payment path creates an order through OrderClient; success stores that
 * order and shows the receipt menu, while a terminal refusal shows the error text and a retry
 * menu. The chosen receipt option fetches company, order and order-line data, builds a receipt
 * report, and then shows it in a popup viewer, emails it, or sends an SMS. The markup is built by
 * hand in BuildRenderTree, and PaymentFlow and IsPaymentSuccess decide what the content area and
 * the footer show.
 */
using Blazored.LocalStorage;
using Blazored.Toast.Services;
using DevExpress.Blazor;
using DevExpress.Blazor.Reporting;
using DevExpress.Blazor.Reporting.Models;
using DevExpress.DataProcessing;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.Parameters;
using DevExpress.XtraReports.UI;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Authorization;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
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
using LorraDex.BlazorPlate.Models.General;
using LorraDex.BlazorPlate.Models.OrderModule;
using LorraDex.BlazorPlate.Pages.Modules.SellaFen.Reports.Receipts;
using LorraDex.BlazorPlate.Pages.Modules.Shared;
using LorraDex.BlazorPlate.Providers;
using LorraDex.BlazorPlate.Services;

namespace LorraDex.BlazorPlate.Pages.Modules.SellaFen.Components.Payments;

[Layout(typeof(SellaFenLayout))]
public class CartPay : ComponentBase
{
    [Inject] protected IBamboraService BamboraService { get; set; }
    [Inject] protected ILocalStorageService LocalStorageService { get; set; }
    [Inject] protected IBasketItemClient BasketItemClient { get; set; }
    [Inject] protected IToastService ToastService { get; set; }
    [Inject] AuthenticationStateProvider AuthenticationStateProvider { get; set; }
    [Inject] protected IOrderClient OrderClient { get; set; }
    [Inject] protected ISellaFenGeneralClient SellaFenGeneralClient { get; set; }
    [Inject] protected IJSRuntime Js { get; set; }
    [Inject] protected AppState AppState { get; set; }
    [Inject] protected LoadingService LoadingService { get; set; }
    /// <summary>
    /// Invoked with 0 only after an emailed or texted receipt is sent without error; printing and
    /// every failure leave the tab unchanged.
    /// </summary>
    [Parameter] public EventCallback<int> TabChange { get; set; }
    [Inject] protected IRegisterClient RegisterClient { get; set; }
    [Inject] protected ICompanyInformationClient CompanyInformationClient { get; set; }
    [Inject] protected IOrderLineClient OrderLineClient { get; set; }
    /// <summary>
    /// Set to true by GetBasketItems when the summed sale prices are negative, and never set back
    /// to false in this component.
    /// </summary>
    bool IsReturnModule { get; set; } = false;
    /// <summary>
    /// Filled by the reference capture in RenderReceiptViewer; SuccessActions uses it to hide the
    /// viewer's Edit, Search and Parameters tabs.
    /// </summary>
    DxReportViewer Viewer { get; set; }


    /// <summary>
    /// Overwritten with the failed response's Message in TerminalPayment before PaymentFlow becomes
    /// 2, so the initial text is only a default.
    /// </summary>
    string AnswerFromTerminal = "Kortet er stjålet";
    /// <summary>
    /// If no basket is stored this becomes null and basketItems stays empty, so the empty-basket
    /// guard in both payment methods returns before BindOrderModel reads Basket.Id.
    /// </summary>
    Baskets? Basket = new();
    List<BasketItems> basketItems = new();
    double AmountToPay;
    /// <summary>
    /// Null until a payment is attempted, which leaves the footer empty; true shows ResieptPayMenu
    /// and false shows ResieptFailCardMenu.
    /// </summary>
    bool? IsPaymentSuccess;
    /// <summary>
    /// Order returned by PosCreateOrder; IsChangedEvent skips all receipt work while it is null.
    /// </summary>
    Orders invoiceOrder;
    /// <summary>
    /// 0 shows the total and a pay button, 1 shows "payment received", 2 shows the terminal error;
    /// any other value renders an empty content div.
    /// </summary>
    int PaymentFlow;
    bool IsManualPayment;
    bool IsPrint;
    /// <summary>
    /// Starts as an empty report and is replaced by the receipt report when the print option is
    /// chosen; it is bound to the viewer inside the popup.
    /// </summary>
    XtraReport Report = new();

    protected override async Task OnInitializedAsync()
    {
        // If no main register is stored, IsManualPayment stays false and the terminal button is
        // shown, but TerminalPayment will then stop at its own register check.
        var mainRegister = await LocalStorageService.GetItemAsync<MainRegister>("MainRegister");
        if (mainRegister is not null)
        {
            // RegisterId is nullable, and .Value throws if the stored register has no id.
            var registerResponde = await RegisterClient.GetRegistersById(mainRegister.RegisterId.Value);
            if (registerResponde.Success)
            {
                // A register whose POSTerminal is Mannuly has no integrated terminal: the screen offers
                // a button that records a payment already taken on the terminal by hand, instead
                // of sending the amount to the terminal.
                IsManualPayment = registerResponde.Data.POSTerminal == (int)POSTerminalEnum.Mannuly;
                // Renders the chosen button right away, before the basket load below is awaited.
                StateHasChanged();
            }
        }

        await GetBasketItems();
        await AppState.SendMessage("RefreshBasket");
    }
    async Task GetBasketItems()
    {
        LoadingService.IsLoading = true;
        Basket = await LocalStorageService.GetItemAsync<Baskets>("selectedBasket");
        if (Basket is not null)
        {
            var basketResponse = await BasketItemClient.GetBasketItemsByBasketId(Basket.Id);
            if (basketResponse.Success)
            {
                // On failure the list keeps its previous contents, empty at start, so the total
                // below becomes 0.
                basketItems = basketResponse.Data;
            }
            else
            {
                ToastService.ShowError(basketResponse.Message);
            }
            // Example: items priced 100, 50 and -30 give 120; a basket holding only one item at
            // -200 gives -200 and marks the return case.
            AmountToPay = basketItems.Sum(x => x.SalePrice);
            if (AmountToPay < 0)
            {
                IsReturnModule = true;
            }
        }
        LoadingService.IsLoading = false;
    }




    async Task TerminalPayment()
    {

        try
        {

            if (basketItems.Count <= 0)
            {
                ToastService.ShowError("Kurven er tom");
                return;
            }
            var mainRegister = await LocalStorageService.GetItemAsync<MainRegister>("MainRegister");
            if (mainRegister is null)
            {
                ToastService.ShowError("Kassen er ikke startet");
                return;
            }
            // The loading flag is raised only after both guards, so their early returns never
            // leave it on.
            LoadingService.IsLoading = true;
            var terminalPaymentReqest = new TerminalPaymentReqest();
            // The summed total is sent as the base amount in DKK; a negative total is sent
            // unchanged.
            terminalPaymentReqest.PaymentModel.amounts.@base = AmountToPay;
            terminalPaymentReqest.PaymentModel.amounts.currencySymbol = "DKK";
            terminalPaymentReqest.RegisterId = mainRegister.RegisterId.Value;

            var response = await BamboraService.TerminalPayment(terminalPaymentReqest);

            if (response.Success)
            {
                var user = (await AuthenticationStateProvider.GetAuthenticationStateAsync()).User;
                // Null when the user has no NameIdentifier claim; it is passed into the order
                // model as is.
                var userId = user.FindFirst(c => c.Type == System.Security.Claims.ClaimTypes.NameIdentifier)?.Value;
                var createOrderModel = BindOrderModel(terminalPaymentReqest.RegisterId, userId);
                var orderResponse = await OrderClient.PosCreateOrder(createOrderModel);
                // The terminal has taken the money but no order exists; PaymentFlow and
                // IsPaymentSuccess keep their earlier values.
                if (!orderResponse.Success)
                {
                    ToastService.ShowInfo("Betalingen er modtaget men noget gik galt ved oprettelse af ordren");
                    ToastService.ShowError(orderResponse.Message);
                    LoadingService.IsLoading = false;
                    return;
                }

                invoiceOrder = orderResponse.Data;
                IsPaymentSuccess = true;
                PaymentFlow = 1;

            }
            else
            {
                // Switches the content to the red error block and the footer to the retry menu.
                PaymentFlow = 2;
                AnswerFromTerminal = response.Message;
                IsPaymentSuccess = false;
                ToastService.ShowError(response.Message);
            }
            LoadingService.IsLoading = false;
        }
        catch (Exception)
        {
            // Clears the loading flag before rethrowing, so an exception does not leave the
            // loading state on.
            LoadingService.IsLoading = false;
            throw;
        }
    }

    /// <summary>
    /// Same steps as TerminalPayment without the terminal call: the order is created at once for
    /// the register stored in local storage.
    /// </summary>
    async Task MannualPayment()
    {

        try
        {

            if (basketItems.Count <= 0)
            {
                ToastService.ShowError("Kurven er tom");
                return;
            }
            var mainRegister = await LocalStorageService.GetItemAsync<MainRegister>("MainRegister");
            if (mainRegister is null)
            {
                ToastService.ShowError("Kassen er ikke startet");
                return;
            }
            LoadingService.IsLoading = true;
            var user = (await AuthenticationStateProvider.GetAuthenticationStateAsync()).User;
            var userId = user.FindFirst(c => c.Type == System.Security.Claims.ClaimTypes.NameIdentifier)?.Value;
            var createOrderModel = BindOrderModel(mainRegister.RegisterId.Value, userId);
            var orderResponse = await OrderClient.PosCreateOrder(createOrderModel);
            if (!orderResponse.Success)
            {
                ToastService.ShowInfo("Betalingen er modtaget men noget gik galt ved oprettelse af ordren");
                ToastService.ShowError(orderResponse.Message);
                LoadingService.IsLoading = false;
                return;
            }

            invoiceOrder = orderResponse.Data;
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
    /// Shared by both payment paths. Every order is marked as a cash POS order paid by card and as
    /// an invoice, and it reads Basket.Id, so it must run only after the empty-basket guard.
    /// </summary>
    CreateOrderModel BindOrderModel(int registerId, string userId)
    {
        return new CreateOrderModel
        {
            BasketId = Basket.Id,
            UserId = userId,
            PosOrderType = (int)OrderType.Cash,
            Orders = PosCommonLogic.BindOrderModel((int)OrderType.Cash),

            IsInvoice = true,
            PaymentType = (int)PaymentType.Card,
            RegisterId = registerId
        };
    }
    /// <summary>
    /// Only the try-again choice does anything; it re-runs the full terminal payment, including
    /// both guards.
    /// </summary>
    protected async Task IsChangedFailEvent(ResieptPayFailedMenuModel resieptPayFailedMenuModel)
    {
        if (resieptPayFailedMenuModel.IsTryAgain)
        {
            await TerminalPayment();
        }
    }
    /// <summary>
    /// The amount is zeroed and "RefreshBasket" is sent once SuccessActions returns, including its
    /// early returns on error; an exception thrown there skips both.
    /// </summary>
    protected async Task IsChangedEvent(ResieptPayMenuModel resieptPayMenuModel)
    {
        LoadingService.IsLoading = true;
        if (invoiceOrder is not null)
        {
            await SuccessActions(invoiceOrder, resieptPayMenuModel);
        }
        LoadingService.IsLoading = false;

        AmountToPay = 0;
        await AppState.SendMessage("RefreshBasket");
    }

    async Task SuccessActions(Orders orders, ResieptPayMenuModel resieptPayMenuModel)
    {
        // Picks the number used in the SMS: the voucher if present, else OrderNo, else the id.
        // Example: OrderNo "1001" with an empty voucher gives "1001", voucher "V7" gives "V7", and
        // both empty with Id 42 gives "42".
        string invoiceNumber = orders.OrderNo;
        if (!string.IsNullOrEmpty(orders.Voucher))
        {
            invoiceNumber = orders.Voucher;
        }
        if (string.IsNullOrEmpty(invoiceNumber))
        {
            invoiceNumber = orders.Id.ToString();
        }
        // Company, order and order lines are fetched in this order; the first failure shows a
        // toast and stops before any report is built, while the order itself already exists.
        var companyResponse = await CompanyInformationClient.GetCompanyInformation();
        if (!companyResponse.Success)
        {
            ToastService.ShowError("Ordren er oprettet. Noget gik galt under udskrift.");
            return;
        }
        var company = companyResponse.Data;

        // The order is looked up again by its number and its Trail as text, so the report uses the
        // stored data rather than the creation response.
        var orderResponse = await OrderClient.GetOrderByOrderNo(orders.OrderNo, orders.Trail.ToString());
        if (!orderResponse.Success)
        {
            ToastService.ShowError("Ordren er oprettet. Noget gik galt under udskrift.");
            return;
        }
        var orderLineResponse = await OrderLineClient.GetOrderLineByInvoiceNumber(orders.OrderNo, orders.Trail.ToString());
        if (!orderLineResponse.Success)
        {
            ToastService.ShowError("Ordren er oprettet. Noget gik galt under udskrift.");
            return;
        }
        var report = PosCommonLogic.GetRecriptReport(company, orderResponse.Data, orderLineResponse.Data);
        // Print: the report is placed in the popup viewer instead of being sent
        // anywhere, and the screen stays on this tab so the popup can be seen.
        if (resieptPayMenuModel.PosOrderType == PosOrderType.PrintOrder)
        {
            // Making IsPrint true opens the popup, and the popup's VisibleChanged callback sets it
            // back to false when the user closes it.
            IsPrint = true;
            Report = report;

            StateHasChanged();
            // The viewer reference is captured during render. This runs after the awaits above,
            // outside a render batch, so StateHasChanged renders the popup at once and Viewer is
            // set here even on the first print.
            Viewer.TabPanelModel[TabContentKind.Edit].Visible = false;
            Viewer.TabPanelModel[TabContentKind.Search].Visible = false;
            Viewer.TabPanelModel[TabContentKind.Parameters].Visible = false;
        }
        else if (resieptPayMenuModel.PosOrderType == PosOrderType.EmailOrder)
        {
            // The mail is built from the company and order responses together with the report
            // built above.
            var mail = await PosCommonLogic.GenerateInvoiceEmailReport(resieptPayMenuModel, companyResponse, orderResponse, report);
            var response = await SellaFenGeneralClient.SendReportOrderEmail(mail);
            if (!response.Success)
            {
                ToastService.ShowError("Ordren er oprettet men noget gik galt ved afsendelse af mail");
                return;
            }
            await TabChange.InvokeAsync(0);



        }
        else if (resieptPayMenuModel.PosOrderType == PosOrderType.SendOrder)
        {
            // Sends the chosen number with the fixed payment label "Card" to the recipient entered
            // in the receipt menu.
            var sms = await SellaFenGeneralClient.SendSMSOrder(invoiceNumber, "Card", resieptPayMenuModel.SendSMS);
            if (!sms.Success)
            {
                ToastService.ShowError("Ordren er oprettet men noget gik galt ved afsendelse af SMS");
                return;
            }
            await TabChange.InvokeAsync(0);
        }

    }

    /// <summary>
    /// Emits the grid layout and the popup on every render; the popup is always in the tree and
    /// only its Visible value follows IsPrint.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<DxGridLayout>(0);
        builder.AddAttribute(1, "style", "height:500px");
        builder.AddAttribute(2, "ColumnSpacing", "8px");
        builder.AddAttribute(3, "RowSpacing", "8px");
        builder.AddAttribute(4, "Rows", (RenderFragment)RenderRows);
        builder.AddAttribute(5, "Columns", (RenderFragment)RenderColumns);
        builder.AddAttribute(6, "Items", (RenderFragment)RenderItems);
        builder.CloseComponent();

        builder.OpenComponent<DxPopup>(7);
        builder.AddAttribute(8, "HeaderText", "Recipt.");
        builder.AddAttribute(9, "Width", "800");
        builder.AddAttribute(10, "Visible", IsPrint);
        builder.AddAttribute(11, "VisibleChanged", EventCallback.Factory.Create<bool>(this, (bool value) => { IsPrint = value; }));
        builder.AddAttribute(12, "ChildContent", (RenderFragment)RenderReceiptViewer);
        builder.CloseComponent();
    }

    /// <summary>
    /// Three rows: a 50px header, a middle row with no set height, and a footer sized to its
    /// content.
    /// </summary>
    void RenderRows(RenderTreeBuilder builder)
    {
        builder.OpenComponent<DxGridLayoutRow>(0);
        builder.AddAttribute(1, "Height", "50px");
        builder.CloseComponent();

        builder.OpenComponent<DxGridLayoutRow>(2);
        builder.CloseComponent();

        builder.OpenComponent<DxGridLayoutRow>(3);
        builder.AddAttribute(4, "Height", "auto");
        builder.CloseComponent();
    }

    /// <summary>
    /// Three columns with the middle one at 60%; only the middle column holds content, so the outer
    /// two act as side space.
    /// </summary>
    void RenderColumns(RenderTreeBuilder builder)
    {
        builder.OpenComponent<DxGridLayoutColumn>(0);
        builder.CloseComponent();

        builder.OpenComponent<DxGridLayoutColumn>(1);
        builder.AddAttribute(2, "Width", "60%");
        builder.CloseComponent();

        builder.OpenComponent<DxGridLayoutColumn>(3);
        builder.CloseComponent();
    }

    /// <summary>
    /// The header and footer span all three columns, while the payment content sits only in the
    /// middle column of the middle row.
    /// </summary>
    void RenderItems(RenderTreeBuilder builder)
    {
        builder.OpenComponent<DxGridLayoutItem>(0);
        builder.AddAttribute(1, "Row", 0);
        builder.AddAttribute(2, "Column", 0);
        builder.AddAttribute(3, "ColumnSpan", 3);
        builder.AddAttribute(4, "Template", (RenderFragment)RenderHeader);
        builder.CloseComponent();

        builder.OpenComponent<DxGridLayoutItem>(5);
        builder.AddAttribute(6, "Row", 1);
        builder.AddAttribute(7, "Column", 1);
        builder.AddAttribute(8, "Template", (RenderFragment)RenderContent);
        builder.CloseComponent();

        builder.OpenComponent<DxGridLayoutItem>(9);
        builder.AddAttribute(10, "Row", 2);
        builder.AddAttribute(11, "Column", 0);
        builder.AddAttribute(12, "ColumnSpan", 3);
        builder.AddAttribute(13, "Template", (RenderFragment)RenderFooter);
        builder.CloseComponent();
    }

    void RenderHeader(RenderTreeBuilder builder)
    {
        builder.AddMarkupContent(0, "<div class=\"gridlayout-header gridlayout-item\"><img src=\"/images/SellaFen/CreditCardIcon.png\" width=\"25px\"></div>");
    }

    void RenderContent(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "gridlayout-content gridlayout-item pb-4");
        switch (PaymentFlow)
        {
            case 0:
                builder.OpenElement(2, "div");
                builder.AddAttribute(3, "class", "d-flex flex-row");
                builder.AddMarkupContent(4, "<h1 class=\"pb-5\">Total til betaling:</h1>");
                builder.OpenComponent<MudBlazor.MudSpacer>(5);
                builder.CloseComponent();
                builder.OpenElement(6, "h1");
                builder.AddAttribute(7, "class", "pb-5");
                // Formatted with two decimals in the current culture.
                builder.AddContent(8, AmountToPay.ToString("N2"));
                builder.CloseElement();
                builder.CloseElement();
                // Both buttons look the same and differ only in text and in the method they run.
                if (IsManualPayment)
                {
                    AddPaymentButton(builder, "Penge modtaget på terminal", MannualPayment);
                }
                else
                {
                    AddPaymentButton(builder, "Send til terminal", TerminalPayment);
                }
                break;
            case 1:
                builder.AddMarkupContent(9, "<div class=\"d-flex flex-row pt-5 justify-center\"><h1 class=\"pb-5\">Betaling modtaget</h1></div>");
                break;
            case 2:
                builder.OpenElement(10, "div");
                builder.AddAttribute(11, "class", "d-flex flex-column pt-5 justify-center");
                builder.AddMarkupContent(12, "<h1 class=\"pb-1\" style=\"color:red\">Fejl i betaling</h1>");
                builder.OpenElement(13, "p");
                builder.AddAttribute(14, "class", "pb-1");
                builder.AddAttribute(15, "style", "color:red");
                builder.AddContent(16, AnswerFromTerminal);
                builder.CloseElement();
                builder.AddMarkupContent(17, "<p class=\"pb-1\"><i>Prøv igen eller prøv en anden betalingsmetode.</i></p>");
                builder.CloseElement();
                break;
        }
        builder.CloseElement();
    }

    /// <summary>
    /// Uses sequence numbers 20 to 27 because it writes into RenderContent's builder, whose own
    /// numbers run from 0 to 17.
    /// </summary>
    void AddPaymentButton(RenderTreeBuilder builder, string text, Func<Task> onClick)
    {
        builder.OpenElement(20, "div");
        builder.AddAttribute(21, "class", "d-flex justify-center");
        builder.OpenComponent<DxButton>(22);
        builder.AddAttribute(23, "RenderStyle", ButtonRenderStyle.Light);
        // The callback is created with this component as receiver, so the component re-renders
        // after the payment task finishes.
        builder.AddAttribute(24, "Click", EventCallback.Factory.Create<MouseEventArgs>(this, onClick));
        builder.AddAttribute(25, "RenderStyleMode", ButtonRenderStyleMode.Contained);
        builder.AddAttribute(26, "Text", text);
        builder.AddAttribute(27, "SizeMode", SizeMode.Medium);
        builder.CloseComponent();
        builder.CloseElement();
    }

    void RenderFooter(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "gridlayout-footer gridlayout-item");
        // Nothing is shown until a payment attempt has set IsPaymentSuccess.
        if (IsPaymentSuccess.HasValue)
        {
            if (IsPaymentSuccess.Value)
            {
                builder.OpenComponent<ResieptPayMenu>(2);
                builder.AddAttribute(3, "IsChangedEvent", EventCallback.Factory.Create<ResieptPayMenuModel>(this, IsChangedEvent));
                builder.CloseComponent();
            }
            else
            {
                builder.OpenComponent<ResieptFailCardMenu>(4);
                builder.AddAttribute(5, "IsChangedEvent", EventCallback.Factory.Create<ResieptPayFailedMenuModel>(this, IsChangedFailEvent));
                builder.CloseComponent();
            }
        }
        builder.CloseElement();
    }

    void RenderReceiptViewer(RenderTreeBuilder builder)
    {
        builder.OpenComponent<DxReportViewer>(0);
        builder.AddAttribute(1, "SizeMode", SizeMode.Large);
        builder.AddAttribute(2, "Zoom", 1d);
        builder.AddAttribute(3, "RootCssClasses", "w-100");
        builder.AddAttribute(4, "SinglePagePreview", false);
        builder.AddAttribute(5, "Report", Report);
        // Stores the rendered viewer instance in Viewer each time this fragment renders.
        builder.AddComponentReferenceCapture(6, value => Viewer = (DxReportViewer)value);
        builder.CloseComponent();
    }


}

/*
 * Runs a cash payment screen for the point-of-sale module. It loads the selected basket from local
 * storage, sums its sale prices into the amount to pay, and shows the change as the cashier types
 * the received amount. Once enough is received, or the total is negative, a pay menu appears. Its
 * choice runs IsChangedEvent, which creates a cash order through BindOrderModel and then hands the
 * result to SuccessActions. That method fetches company, order and line data for a receipt, then
 * shows it in a report popup, emails it or sends an SMS. The markup is built by hand in
 * BuildRenderTree, and the DxReportViewer reference is captured into Viewer there.
 */
#pragma warning disable 1591

namespace LorraDex.BlazorPlate.Pages.Modules.SellaFen.Components.Payments
{
    using Microsoft.AspNetCore.Components;
    using Microsoft.AspNetCore.Components.Rendering;
    using DevExpress.Blazor.Reporting;
    using DevExpress.XtraReports;
    using DevExpress.XtraReports.UI;
    using Blazored.LocalStorage;
    using LorraDex.BlazorPlate.Consumers.SellaFen.BasketItem;
    using LorraDex.BlazorPlate.Models.SellaFen;
    using Blazored.Toast.Services;
    using LorraDex.BlazorPlate.Consumers.OrderModule.Order;
    using DevExpress.Blazor.Reporting.Models;
    using LorraDex.BlazorPlate.Models.OrderModule;
    using LorraDex.BlazorPlate.Consumers.SellaFen.General;
    using LorraDex.BlazorPlate.Enums;
    using LorraDex.BlazorPlate.Models.General;
    using Microsoft.JSInterop;
    using Microsoft.AspNetCore.Components.Authorization;
    using LorraDex.BlazorPlate.Services;
    using LorraDex.BlazorPlate.Providers;
    using DevExpress.Blazor;
    using LorraDex.BlazorPlate.Consumers.OrderModule.OrderLines;
    using LorraDex.BlazorPlate.Consumers.General.Company;
    using LorraDex.BlazorPlate.Helpers;
    using LorraDex.BlazorPlate.Pages.Modules.Shared;
    using MudBlazor;

    [Layout(typeof(SellaFenLayout))]
    public class CashPay : ComponentBase
    {
        [Inject] private ILocalStorageService LocalStorageService { get; set; }
        [Inject] private IBasketItemClient BasketItemClient { get; set; }
        [Inject] private IToastService ToastService { get; set; }
        [Inject] private AuthenticationStateProvider AuthenticationStateProvider { get; set; }
        [Inject] private IOrderClient OrderClient { get; set; }
        [Inject] private ISellaFenGeneralClient SellaFenGeneralClient { get; set; }
        [Inject] private IJSRuntime Js { get; set; }
        [Inject] AppState AppState { get; set; }
        [Inject] private LoadingService LoadingService { get; set; }
        [Inject] IJSRuntime JSRuntime { get; set; }
        [Inject] private ICompanyInformationClient CompanyInformationClient { get; set; }
        [Inject] private IOrderLineClient OrderLineClient { get; set; }
        /// <summary>
        /// Invoked with 0 after a successful email or SMS, so the parent can switch tabs; the print
        /// path leaves the tab unchanged.
        /// </summary>
        [Parameter] public EventCallback<int> TabChange { get; set; }

        /// <summary>
        /// Overwritten by the value read from local storage in GetBasketItems, which may be null
        /// when no basket is stored.
        /// </summary>
        private Baskets Basket { get; set; } = new ();
        /// <summary>
        /// Starts empty and is filled only when a basket is found, so IsChangedEvent rejects
        /// payment whenever no items were loaded; this also keeps BindOrderModel from reading a
        /// null Basket.
        /// </summary>
        List<BasketItems> _basketItems { get; set; } = new List<BasketItems>();
        /// <summary>
        /// Sum of item sale prices; a negative sum means money goes back to the customer.
        /// </summary>
        private double AmountToPay;
        private double Amountresievet;
        /// <summary>
        /// Received minus total; for example, a total of 120 with 200 received gives 80, and 100
        /// received gives -20.
        /// </summary>
        private double Amountreturnt;
        /// <summary>
        /// Bound to the popup's report viewer and replaced by the receipt when the print option is
        /// chosen.
        /// </summary>
        private XtraReport Report { get; set; } = new XtraReport();
        /// <summary>
        /// Two-way bound to the popup's Visible, so it turns false again when the popup is closed.
        /// </summary>
        private bool IsPrint { get; set; }
        /// <summary>
        /// Set to true in GetBasketItems when the total is below zero; the shown code never sets it
        /// back to false.
        /// </summary>
        public bool IsReturnModule { get; set; }
        /// <summary>
        /// Filled by the component reference capture in the popup, so it stays null until the
        /// viewer has rendered.
        /// </summary>
        private DxReportViewer Viewer { get; set; }
        /// <summary>
        /// Items are loaded first so the total exists, then the received-amount input is focused by
        /// the same id the spin edit renders, and a RefreshBasket message is broadcast to other
        /// listeners.
        /// </summary>
        protected override async Task OnInitializedAsync()
        {
            await GetBasketItems();
            await JSRuntime.InvokeVoidAsync("focusElement", "cashCurrnecyTextBox");
            await AppState.SendMessage("RefreshBasket");
        }

        /// <summary>
        /// Reads the stored basket and its items and derives AmountToPay and return mode; with no
        /// stored basket nothing else happens and the totals keep their current values.
        /// </summary>
        private async Task GetBasketItems()
        {
            LoadingService.IsLoading = true;
            Basket = await LocalStorageService.GetItemAsync<Baskets>("selectedBasket");
            if (Basket != null)
            {
                var response = await BasketItemClient.GetBasketItemsByBasketId(Basket.Id);
                if (response.Success)
                {
                    _basketItems = response.Data;
                }
                else
                {
                    // On failure the previous item list (initially empty) is kept, so the sum
                    // below is computed from that.
                    ToastService.ShowError(response.Message);
                }

                // For example, items priced 50 and -80 give -30, which switches on return mode; an
                // empty list gives 0.
                AmountToPay = _basketItems.Sum(x => x.SalePrice);
                if (AmountToPay < 0)
                {
                    IsReturnModule = true;
                }
            }
            LoadingService.IsLoading = false;
        }

        /// <summary>
        /// Called from the spin edit's ValueChanged on each change, so the change shown is always
        /// recomputed against the current total.
        /// </summary>
        private void AmountRecivied(double recivedAmount)
        {
            Amountresievet = recivedAmount;
            Amountreturnt = recivedAmount - AmountToPay;
        }

        /// <summary>
        /// Checks run in order: empty basket, then a register that has not been started; only after
        /// both pass is the loading flag raised. Any exception lowers it again and is rethrown.
        /// </summary>
        protected async Task IsChangedEvent(ResieptPayMenuModel resieptPayMenuModel)
        {
            try
            {
                if (_basketItems.Count <= 0)
                {
                    ToastService.ShowError("Kurven er tom");
                    return;
                }

                // A missing "MainRegister" entry in local storage means no register is running for
                // this device.
                MainRegister mainRegister = await LocalStorageService.GetItemAsync<MainRegister>("MainRegister");
                if (mainRegister == null)
                {
                    ToastService.ShowError("Kassen er ikke startet");
                    return;
                }
                LoadingService.IsLoading = true;
                var authState = await AuthenticationStateProvider.GetAuthenticationStateAsync();
                // The user id is the NameIdentifier claim, or null when the claim is absent; it is
                // passed on either way.
                var userId = authState.User.FindFirst(c => c.Type.Equals(System.Security.Claims.ClaimTypes.NameIdentifier))?.Value;

                var orderModel = BindOrderModel(mainRegister, userId);

                var response = await OrderClient.PosCreateOrder(orderModel);
                // On failure the amounts are left as entered, so the cashier can retry without
                // typing them again.
                if (!response.Success)
                {
                    ToastService.ShowError(response.Message);
                    LoadingService.IsLoading = false;
                    return;
                }

                // SuccessActions reports its own failures with a toast and returns normally, so
                // the reset below still runs once the order exists.
                await SuccessActions(response.Data, resieptPayMenuModel);
                LoadingService.IsLoading = false;
                // With total and received both zero, the footer condition in BuildRenderTree is
                // false, so the pay menu disappears.
                AmountToPay = 0;
                Amountresievet = 0;
                Amountreturnt = 0;
                await AppState.SendMessage("RefreshBasket");
            }

            catch (Exception)
            {
                LoadingService.IsLoading = false;
                throw;
            }
        }

        /// <summary>
        /// Requires a loaded Basket and a register whose RegisterId has a value; reading Value on a
        /// missing id throws.
        /// </summary>
        private CreateOrderModel BindOrderModel(MainRegister mainRegister, string userId) 
        {
            // Order type, payment type Cash and the invoice flag are fixed values for cash; the
            // register id ties the order to the running register.
            return new CreateOrderModel
            {
                BasketId = Basket.Id,
                UserId = userId,
                PosOrderType = (int)OrderType.Cash,
                Orders = PosCommonLogic.BindOrderModel((int)OrderType.Cash),
                IsInvoice = true,
                PaymentType = (int)PaymentType.Cash,
                RegisterId = mainRegister.RegisterId.Value
            };
        }

        /// <summary>
        /// Runs only after the order was created, which is why each failure message states that the
        /// order exists and returns without undoing anything.
        /// </summary>
        private async Task SuccessActions(Orders orders,ResieptPayMenuModel resieptPayMenuModel)
        {
            // The voucher is preferred over the order number, with the order id as the last
            // fallback; for example, OrderNo "1001" with an empty voucher gives "1001". Only the
            // SMS path uses this number.
            string invoiceNumber = orders.OrderNo;
            if (!string.IsNullOrEmpty(orders.Voucher))
            {
                invoiceNumber = orders.Voucher;
            }

            if (string.IsNullOrEmpty(invoiceNumber))
            {
                invoiceNumber = orders.Id.ToString();
            }


            #region BindReportModels
            // Company, order and order lines are all needed for the receipt; the first failed
            // fetch stops the whole step.
            var companyResponse = await CompanyInformationClient.GetCompanyInformation();
            if (!companyResponse.Success)
            {
                ToastService.ShowError("Ordren er oprettet. Noget gik galt under udskrift.");
                return;
            }
            var company = companyResponse.Data;

            // Both lookups use the order number together with the trail value converted to a
            // string.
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
            #endregion

            var receiptReport = PosCommonLogic.GetRecriptReport(company, orderResponse.Data, orderLineResponse.Data);

            if (resieptPayMenuModel.PosOrderType == PosOrderType.PrintOrder)
            {
                // The receipt replaces the popup's report, and IsPrint opens the popup; the
                // re-render is requested before the viewer's tab panels are changed.
                Report = receiptReport;
                IsPrint = true;
                StateHasChanged();
                // Hides the report, document map and search panels so the popup shows only the
                // receipt preview.
                Viewer.TabPanelModel[TabContentKind.Report].Visible = false;
                Viewer.TabPanelModel[TabContentKind.DocumentMap].Visible = false;
                Viewer.TabPanelModel[TabContentKind.Search].Visible = false;
            }
            else if (resieptPayMenuModel.PosOrderType == PosOrderType.EmailOrder)
            {
                // The mail request is built from the menu choice, the full company and order
                // responses, and the receipt report.
                MailRequest mailRequest = await PosCommonLogic.GenerateInvoiceEmailReport(resieptPayMenuModel, companyResponse, orderResponse, receiptReport);

                var mailResponse = await SellaFenGeneralClient.SendReportOrderEmail(mailRequest);
                if (!mailResponse.Success)
                {
                    ToastService.ShowError("Ordren er oprettet men noget gik galt ved afsendelse af mail");
                    return;
                }
                await TabChange.InvokeAsync(0);
            }
            else if (resieptPayMenuModel.PosOrderType == PosOrderType.SendOrder)
            {
                // Sends the chosen invoice number with the payment label "Cash" and the SendSMS
                // value from the menu.
                var sendSms = await SellaFenGeneralClient.SendSMSOrder(invoiceNumber, "Cash", resieptPayMenuModel.SendSMS);
                if (!sendSms.Success)
                {
                    ToastService.ShowError("Ordren er oprettet. Noget gik galt under afsendelse.");
                    return;
                }
                await TabChange.InvokeAsync(0);
            }
        }

        /// <summary>
        /// Lays out a three-by-three grid: a header across all columns, the payment panel in the
        /// 60% middle column, and a footer row that is added only when payment may proceed,
        /// followed by the receipt popup. The sequence numbers are fixed literals so Blazor can
        /// match elements between renders.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenComponent<DxGridLayout>(0);
            builder.AddAttribute(1, "style", "height:500px");
            builder.AddAttribute(2, "ColumnSpacing", "8px");
            builder.AddAttribute(3, "RowSpacing", "8px");
            builder.AddAttribute(4, "Rows", (RenderFragment)(rows =>
            {
                rows.OpenComponent<DxGridLayoutRow>(5);
                rows.AddAttribute(6, "Height", "50px");
                rows.CloseComponent();
                rows.OpenComponent<DxGridLayoutRow>(7);
                rows.CloseComponent();
                rows.OpenComponent<DxGridLayoutRow>(8);
                rows.AddAttribute(9, "Height", "auto");
                rows.CloseComponent();
            }));
            builder.AddAttribute(10, "Columns", (RenderFragment)(columns =>
            {
                columns.OpenComponent<DxGridLayoutColumn>(11);
                columns.CloseComponent();
                columns.OpenComponent<DxGridLayoutColumn>(12);
                columns.AddAttribute(13, "Width", "60%");
                columns.CloseComponent();
                columns.OpenComponent<DxGridLayoutColumn>(14);
                columns.CloseComponent();
            }));
            builder.AddAttribute(15, "Items", (RenderFragment)(items =>
            {
                items.OpenComponent<DxGridLayoutItem>(16);
                items.AddAttribute(17, "Row", 0);
                items.AddAttribute(18, "Column", 0);
                items.AddAttribute(19, "ColumnSpan", 3);
                items.AddAttribute(20, "Template", (RenderFragment)(header =>
                {
                    header.AddMarkupContent(21, "<div class=\"gridlayout-header gridlayout-item\"><img src=\"/images/SellaFen/CashIcon.png\" width=\"25px\"></div>");
                }));
                items.CloseComponent();

                items.OpenComponent<DxGridLayoutItem>(22);
                items.AddAttribute(23, "Row", 1);
                items.AddAttribute(24, "Column", 1);
                items.AddAttribute(25, "Template", (RenderFragment)(content =>
                {
                    content.OpenElement(26, "div");
                    content.AddAttribute(27, "class", "gridlayout-content gridlayout-item pb-4");

                    content.OpenElement(28, "div");
                    content.AddAttribute(29, "class", "d-flex flex-row");
                    content.AddMarkupContent(30, "<h1 class=\"pb-5\">Fakturatotal:</h1>");
                    content.OpenComponent<MudSpacer>(31);
                    content.CloseComponent();
                    content.OpenElement(32, "h1");
                    content.AddAttribute(33, "class", "pb-5");
                    // Formatted with two decimals, for example 1234.5 becomes "1,234.50" under an
                    // English culture.
                    content.AddContent(34, AmountToPay.ToString("N2"));
                    content.CloseElement();
                    content.CloseElement();

                    content.OpenComponent<DxFormLayout>(35);
                    content.AddAttribute(36, "CaptionPosition", CaptionPosition.Horizontal);
                    content.AddAttribute(37, "ChildContent", (RenderFragment)(form =>
                    {
                        form.OpenComponent<DxFormLayoutItem>(38);
                        form.AddAttribute(39, "ColSpanMd", 12);
                        form.AddAttribute(40, "Caption", "Modtaget beløb:");
                        form.AddAttribute(41, "ChildContent", (RenderFragment<object>)(context => spin =>
                        {
                            spin.OpenComponent<DxSpinEdit<double>>(42);
                            // This id is the one OnInitializedAsync passes to the focusElement
                            // JavaScript call.
                            spin.AddAttribute(43, "Id", "cashCurrnecyTextBox");
                            spin.AddAttribute(44, "Mask", NumericMask.Currency);
                            spin.AddAttribute(45, "DisplayFormat", "C");
                            // Value and ValueChanged together form a manual binding; each edit
                            // goes through AmountRecivied and then re-renders the change.
                            spin.AddAttribute(46, "Value", Amountresievet);
                            spin.AddAttribute(47, "ValueChanged", EventCallback.Factory.Create<double>(this, newValue => AmountRecivied(newValue)));
                            spin.AddAttribute(48, "SizeMode", SizeMode.Large);
                            spin.CloseComponent();
                        }));
                        form.CloseComponent();
                    }));
                    content.CloseComponent();

                    content.OpenElement(49, "div");
                    content.AddAttribute(50, "class", "d-flex flex-row pt-5");
                    content.AddMarkupContent(51, "<h1 class=\"pb-5\">Retur beløb:</h1>");
                    content.OpenComponent<MudSpacer>(52);
                    content.CloseComponent();
                    content.OpenElement(53, "h1");
                    content.AddAttribute(54, "class", "pb-5");
                    content.AddContent(55, Amountreturnt.ToString("N2"));
                    content.CloseElement();
                    content.CloseElement();

                    content.CloseElement();
                }));
                items.CloseComponent();

                // A negative total always shows the menu; otherwise the received amount must be
                // positive and at least the total. For example, 100 received on a total of 100
                // shows it, while 0 received on a total of 0 does not.
                if (AmountToPay < 0 || (Amountresievet > 0 && Amountresievet >= AmountToPay))
                {
                    items.OpenComponent<DxGridLayoutItem>(56);
                    items.AddAttribute(57, "Row", 2);
                    items.AddAttribute(58, "Column", 0);
                    items.AddAttribute(59, "ColumnSpan", 3);
                    items.AddAttribute(60, "Template", (RenderFragment)(footer =>
                    {
                        footer.OpenElement(61, "div");
                        footer.AddAttribute(62, "class", "gridlayout-footer gridlayout-item");
                        footer.OpenComponent<ResieptPayMenu>(63);
                        // The menu's choice comes back here and starts order creation through
                        // IsChangedEvent.
                        footer.AddAttribute(64, "IsChangedEvent", EventCallback.Factory.Create<ResieptPayMenuModel>(this, IsChangedEvent));
                        footer.CloseComponent();
                        footer.CloseElement();
                    }));
                    items.CloseComponent();
                }
            }));
            builder.CloseComponent();

            // Visibility follows IsPrint, which SuccessActions sets on the print path.
            builder.OpenComponent<DxPopup>(65);
            builder.AddAttribute(66, "HeaderText", "Recipt.");
            builder.AddAttribute(67, "Width", "800");
            builder.AddAttribute(68, "Visible", IsPrint);
            builder.AddAttribute(69, "VisibleChanged", EventCallback.Factory.Create<bool>(this, value => IsPrint = value));
            builder.AddAttribute(70, "ChildContent", (RenderFragment)(popup =>
            {
                popup.OpenComponent<DxReportViewer>(71);
                popup.AddAttribute(72, "SizeMode", SizeMode.Large);
                popup.AddAttribute(73, "Zoom", 1d);
                popup.AddAttribute(74, "RootCssClasses", "w-100");
                popup.AddAttribute(75, "SinglePagePreview", false);
                popup.AddAttribute(76, "Report", Report);
                // Captures the rendered viewer so SuccessActions can change its tab panels.
                popup.AddComponentReferenceCapture(77, value => Viewer = (DxReportViewer)value);
                popup.CloseComponent();
            }));
            builder.CloseComponent();
        }
    }
}

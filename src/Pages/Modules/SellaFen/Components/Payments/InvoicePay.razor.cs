/*
 * Runs the invoice checkout step of a point-of-sale page. The user picks or creates a customer and
 * fills in the collected-by, requisition and invoice e-mail fields. When the embedded
 * InvoicePayMenu reports a choice, SaveOrder checks the fields and loads the basket and register
 * from local storage. It then creates the order, and SuccessActions fetches the company, the order
 * and its lines to build an invoice, order or offer report. That report is either shown in a
 * preview popup or e-mailed. The fields (ChoseCustomer, InvoiceMail, Report, the popup and error
 * flags) are shared between the handlers and BuildRenderTree, which reads them on every render.
 */
using System.Security.Claims;
using System.Linq.Expressions;
using Blazored.LocalStorage;
using LorraDex.BlazorPlate.Consumers.CustomerModule;
using LorraDex.BlazorPlate.Models.CustomerModule;
using Microsoft.AspNetCore.Components.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using LorraDex.BlazorPlate.Models;
using LorraDex.BlazorPlate.Providers;
using LorraDex.BlazorPlate.Services;
using DevExpress.Blazor;
using LorraDex.BlazorPlate.Consumers.OrderModule.Order;
using LorraDex.BlazorPlate.Models.SellaFen;
using LorraDex.BlazorPlate.Models.OrderModule;
using LorraDex.BlazorPlate.Enums;
using System.Drawing;
using DevExpress.DataAccess.ObjectBinding;
using DevExpress.XtraReports.UI;
using LorraDex.BlazorPlate.Consumers.SellaFen.General;
using Microsoft.JSInterop;
using LorraDex.BlazorPlate.Consumers.General.Company;
using LorraDex.BlazorPlate.Consumers.OrderModule.OrderLines;
using LorraDex.BlazorPlate.Models.General;
using LorraDex.BlazorPlate.Pages.Modules.SellaFen.Reports.Invoice;
using LorraDex.BlazorPlate.Pages.Modules.Shared;
using Blazored.Toast.Services;
using DevExpress.Blazor.Reporting;
using LorraDex.BlazorPlate.Pages.Modules.SellaFen.Reports;
using LorraDex.BlazorPlate.Pages.Modules.SellaFen.Reports.Order;
using LorraDex.BlazorPlate.Pages.Modules.SellaFen.Reports.Offer;
using LorraDex.BlazorPlate.Helpers;

namespace LorraDex.BlazorPlate.Pages.Modules.SellaFen.Components.Payments;
/// <summary>
/// The component has no Razor markup; BuildRenderTree below produces its whole UI inside the
/// SellaFenLayout layout.
/// </summary>
[Layout(typeof(SellaFenLayout))]
public class InvoicePay : ComponentBase
{
    /// <summary>
    /// The services are set by dependency injection before OnInitializedAsync runs; the default!
    /// initializers only silence nullable warnings.
    /// </summary>
    [Inject] private ILocalStorageService LocalStorageService { get; set; } = default!;
    [Inject] private ICustomerClient CustomerClient { get; set; } = default!;
    [Inject] private IToastService ToastService { get; set; } = default!;
    [Inject] private AuthenticationStateProvider AuthenticationStateProvider { get; set; }
    [Inject] private AppState AppState { get; set; }
    [Inject] LoadingService LoadingService { get; set; } = default!;
    [Inject] private IOrderClient OrderClient { get; set; }
    [Inject] private ISellaFenGeneralClient SellaFenGeneralClient { get; set; } = default!;
    [Inject] private IJSRuntime Js { get; set; } = default!;
    [Inject] private ICompanyInformationClient CompanyInformationClient { get; set; } = default!;
    [Inject] private IOrderLineClient OrderLineClient { get; set; } = default!;

    /// <summary>
    /// Raised with 0 only after an e-mailed order has been sent; the print path and every failure
    /// leave the tab unchanged.
    /// </summary>
    [Parameter] public EventCallback<int> TabChange { get; set; }

    /// <summary>
    /// CustomerMissing is cleared by CustomerSelected and DropDownVisibleChanged even when the
    /// customer lookup fails, but InvoiceMailMissing is cleared there only when the lookup
    /// succeeds.
    /// </summary>
    private bool CustomerMissing = false;
    private bool InvoiceMailMissing = false;

    /// <summary>
    /// The combo box's data source. GetCustomers puts the full list here and SearchCustomer puts
    /// filtered results here; each call replaces the whole list, so the latest response wins.
    /// </summary>
    List<CustomerDropDownModel> CustomerList = new();
    /// <summary>
    /// The model bound to the create-customer EditForm, and the same instance that
    /// CreateNewCustomer sends to CreateCustomer.
    /// </summary>
    Customers Customers = new();
    /// <summary>
    /// Reloaded from local storage on every save; BindOrderModel reads its Id, so it must run only
    /// after that load.
    /// </summary>
    Baskets Basket = new();
    /// <summary>
    /// The combo box value, the Customer field of the chosen CustomerDropDownModel. It is the id
    /// used by GetCustomerById and is passed into the order.
    /// </summary>
    private string? ChoseCustomer { get; set; }
    /// <summary>
    /// The combo box placeholder (NullText); GetCustomers swaps it to "Loading..." while fetching
    /// and restores it afterwards.
    /// </summary>
    private string customerchoose = "Vælg kunde";
    private string? Colectedby{ get; set; }
    private string? Rekv { get; set; }
    private string? InvoiceMail { get; set; }
    /// <summary>
    /// Both popup flags are two-way bound through Visible and VisibleChanged, so closing a popup
    /// from its header writes false back here.
    /// </summary>
    private bool CreateCustomerPopUp { get; set; } = false;
    private bool IsPrint { get; set; } = false;
    /// <summary>
    /// Starts as an empty report so the viewer always has one to bind; SuccessActions replaces it
    /// with the generated document.
    /// </summary>
    private XtraReport Report { get; set; } = new();
    /// <summary>
    /// Filled by the reference capture inside the print popup, so it only exists once that popup
    /// has rendered.
    /// </summary>
    private DxReportViewer Viewer { get; set; }
    /// <summary>
    /// Filled by the reference capture in BuildCustomerForm; SearchCustomer uses it to force the
    /// dropdown open.
    /// </summary>
    DxComboBox<CustomerDropDownModel, string> ComboBox;
    /// <summary>
    /// Loads the full customer list first, then sends the "RefreshBasket" message through AppState.
    /// </summary>
    protected override async Task OnInitializedAsync()
    {
        await GetCustomers();
        await AppState.SendMessage("RefreshBasket");
    }
    /// <summary>
    /// On failure the previous CustomerList stays in place and only the message is shown; the
    /// placeholder is restored in both cases.
    /// </summary>
    private async Task GetCustomers()
    {
        customerchoose = "Loading...";
        var response = await CustomerClient.GetCustomerDropDownList();
        if(response.Success == true)
        {
            CustomerList = response.Data;
        }
        else
        {
            ToastService.ShowError(response.Message);
        }
        customerchoose = "Vælg kunde";
    }
    /// <summary>
    /// Runs on every text change in the combo box. Empty text and text containing a hyphen, for
    /// example "12-Foo", make no request and leave the current list as it is.
    /// </summary>
    private async Task SearchCustomer(string customer)
    {
        if(string.IsNullOrEmpty(customer))
        {
            return;
        }
        if (customer.Contains("-"))
        {
            return;
        }
        var response = await CustomerClient.GetCustomersBySearchString(customer);
        if(response.Success == true)
        {
            CustomerList = response.Data;
            // The reference is set here, because this handler is only raised by the rendered combo
            // box that the capture points to.
            ComboBox.DropDownVisible = true;
        }
        else
        {
            ToastService.ShowError(response.Message);
        }
    }
    /// <summary>
    /// Runs when the dropdown opens or closes. Only a close with a value set triggers the lookup,
    /// which replaces InvoiceMail with the customer's e-mail and so overwrites any address typed
    /// earlier.
    /// </summary>
    private async Task DropDownVisibleChanged(bool isOpen)
    {
        if (!isOpen && !string.IsNullOrEmpty(ChoseCustomer))
        {
            var response = await CustomerClient.GetCustomerById(ChoseCustomer);
            if(response.Success == true)
            {
                InvoiceMail = response.Data.Email;
                InvoiceMailMissing = false;
            }
            CustomerMissing = false;
            StateHasChanged();
        }
    }
    /// <summary>
    /// Called only through the EditForm's OnValidSubmit, so the DataAnnotations rules on Customers
    /// have already passed. On success the list is reloaded and the popup closes; on failure the
    /// popup stays open with the entered values.
    /// </summary>
    private async Task CreateNewCustomer()
    {
        LoadingService.IsLoading = true;
        var response = await CustomerClient.CreateCustomer(Customers);
        if(response.Success == true)
        {
            ToastService.ShowSuccess("Kunden er oprettet");
            await GetCustomers();
            CreateCustomerPopUp = false;
        }
        else
        {
            ToastService.ShowError(response.Message);
        }
        LoadingService.IsLoading = false;
    }
    /// <summary>
    /// Does the same lookup as DropDownVisibleChanged, but first stores the given value as
    /// ChoseCustomer; an empty value changes nothing.
    /// </summary>
    private async Task CustomerSelected(string customer)
    {
        if (string.IsNullOrEmpty(customer))
        { 
            return;
        }
        ChoseCustomer = customer;
        var response = await CustomerClient.GetCustomerById(ChoseCustomer);
        if (response.Success == true)
        {
            InvoiceMail = response.Data.Email;
            InvoiceMailMissing = false;
        }
        CustomerMissing = false;
        StateHasChanged();
    }
    /// <summary>
    /// Raised by InvoicePayMenu's IsChangedEvent and the only path that creates an order. Field and
    /// basket checks run before the loading flag is set, so those early returns need not reset it.
    /// </summary>
    protected async Task SaveOrder(ResieptPayMenuModel resieptPayMenuModel)
    {
        try
        {
            // CustomerMissing and InvoiceMailMissing are true when the field is missing, and true
            // makes the red error text render under the field. Both are
            // recomputed on every save attempt, so a message from an earlier attempt clears once
            // the field is filled.
            CustomerMissing = string.IsNullOrEmpty(ChoseCustomer);
            InvoiceMailMissing = string.IsNullOrEmpty(InvoiceMail);
            // A print, which shows the preview instead of e-mailing, does not require a customer,
            // so the customer check is cancelled here. The invoice e-mail is still required for
            // every order type.
            if(resieptPayMenuModel.PosOrderType == PosOrderType.PrintOrder)
            {
                CustomerMissing = false;
            }
            if(CustomerMissing == true || InvoiceMailMissing == true)
            {
                return;
            }
            // The basket is whatever is stored under "selectedBasket" at the moment of saving, not
            // at the moment the page loaded.
            Basket = await LocalStorageService.GetItemAsync<Baskets>("selectedBasket");
            if (Basket == null)
            {
                ToastService.ShowError("Vælg Kurv");
                return;
            }
            // After this point every exit clears the flag: the failed-order branch, the success
            // path and the catch block.
            LoadingService.IsLoading = true;
            var authState = await AuthenticationStateProvider.GetAuthenticationStateAsync();
            // If the user has no nameidentifier claim, userId is null and is passed on as null.
            var userId = authState.User.FindFirst(c => c.Type == ClaimTypes.NameIdentifier)?.Value;
            // If the stored register or its RegisterId is absent, BindOrderModel throws; the catch
            // below then clears the loading flag and rethrows.
            var mainRegister = await LocalStorageService.GetItemAsync<MainRegister>("MainRegister");
            var request = BindOrderModel(resieptPayMenuModel, userId, mainRegister);
            ResponseModel<Orders> responseOrder = await OrderClient.PosCreateOrder(request);
            if (responseOrder.Success == false)
            {
                ToastService.ShowError(responseOrder.Message);
                LoadingService.IsLoading = false;
                return;
            }
            // Awaited while the loading flag is still set, so the indicator also covers report
            // building and sending the e-mail.
            await SuccessActions(responseOrder.Data, resieptPayMenuModel);
            LoadingService.IsLoading = false;
            // Sent only after an order was created; every earlier return skips it.
            await AppState.SendMessage("RefreshBasket");
        }
        catch(Exception)
        {
            // Clears the indicator so a thrown call does not leave the page looking busy; the
            // exception itself is passed on unchanged.
            LoadingService.IsLoading = false;
            throw;
        }
    }
    /// <summary>
    /// Maps the menu choice to the create request: CreateOffer gives Offer with IsInvoice false,
    /// Invoice gives Order with IsInvoice true, and CreateOrder gives Order with IsInvoice false.
    /// PosInvoiceOrderType is also copied as a short.
    /// </summary>
    private CreateOrderModel BindOrderModel(ResieptPayMenuModel resieptPayMenuModel, string? userId , MainRegister mainRegister)
    {
        var request = new CreateOrderModel();
        request.BasketId = Basket.Id;
        request.UserId = userId;
        // No payment is taken here: 0 is below every PaymentType member.
        request.PaymentType = 0;
        // This OrderType value is separate from the menu's PosOrderType (print or e-mail), which
        // only decides what SuccessActions does afterwards.
        request.PosOrderType = (int)OrderType.Order;
        if(resieptPayMenuModel.PosInvoiceOrderType == PosInvoiceOrderType.CreateOffer)
        {
            request.PosOrderType = (int)OrderType.Offer;
        }
        request.RegisterId = mainRegister.RegisterId!.Value;
        // ChoseCustomer may still be null here, because a print skips the customer check.
        request.Orders = PosCommonLogic.BindOrderModel(request.PosOrderType, ChoseCustomer!, Colectedby, Rekv);
        if(resieptPayMenuModel.PosInvoiceOrderType == PosInvoiceOrderType.Invoice)
        {
            request.IsInvoice = true;
        }
        request.PosInvoiceOrderType = (short)resieptPayMenuModel.PosInvoiceOrderType;
        return request;
    }
    /// <summary>
    /// Runs after the order already exists, so each failure below only shows a toast and returns;
    /// nothing done so far is undone.
    /// </summary>
    private async Task SuccessActions(Orders orders, ResieptPayMenuModel resieptPayMenuModel)
    {
        try
        {
            var companyResponse = await CompanyInformationClient.GetCompanyInformation();
            if (companyResponse.Success == false)
            {
                ToastService.ShowError("Company Info not found");
                return;
            }
            var company = companyResponse.Data;
            // The order is fetched again by number and Trail, and this fetched copy, not the
            // create response, feeds the report and the e-mail.
            var orderResponse = await OrderClient.GetOrderByOrderNo(orders.OrderNo, orders.Trail.ToString());
            if (orderResponse.Success == false)
            {
                ToastService.ShowError("Ordren er oprettet. Noget gik galt under udskrift.");
                return;
            }
            // This starting value is replaced in both branches below before it is read.
            var orderLineResponse = new ResponseModel<List<OrderLine>>();
            if (resieptPayMenuModel.PosInvoiceOrderType == PosInvoiceOrderType.Invoice)
            {
                // Invoices look their lines up by invoice number using the fetched order's Trail;
                // the other types use the order number alone.
                orderLineResponse = await OrderLineClient.GetOrderLineByInvoiceNumber(orders.OrderNo, orderResponse.Data.Trail.ToString());
                if (orderLineResponse.Success == false)
                {
                    ToastService.ShowError("Order lines not found.");
                    return;
                }
                Report = PrintInvoiceReport(company, orderResponse, orderLineResponse);
            }
            else
            {
                orderLineResponse = await OrderLineClient.GetOrderLineByOrderNo(orders.OrderNo);
                if(orderLineResponse.Success == false)
                {
                    ToastService.ShowError(orderLineResponse.Message);
                    return;
                }
                // For a PosInvoiceOrderType other than Invoice, CreateOrder or CreateOffer, no
                // branch assigns Report, so it keeps its previous value.
                if(resieptPayMenuModel.PosInvoiceOrderType == PosInvoiceOrderType.CreateOrder)
                {
                    Report = PrintOrderReport(company, orderResponse, orderLineResponse);
                }
                else if(resieptPayMenuModel.PosInvoiceOrderType == PosInvoiceOrderType.CreateOffer)
                {
                    Report = PrintOfferReport(company, orderResponse, orderLineResponse);
                }
            }
            // Printing only opens the preview popup. StateHasChanged makes the popup render with
            // the new Report, and the viewer's print, export and e-mail tabs are then hidden.
            if (resieptPayMenuModel.PosOrderType == PosOrderType.PrintOrder)
            {
                IsPrint = true;
                StateHasChanged();
                Viewer.TabPanelModel[DevExpress.Blazor.Reporting.Models.TabContentKind.Print].Visible = false;
                Viewer.TabPanelModel[DevExpress.Blazor.Reporting.Models.TabContentKind.ExportDropDown].Visible = false;
                Viewer.TabPanelModel[DevExpress.Blazor.Reporting.Models.TabContentKind.Email].Visible = false;
            }
            else if (resieptPayMenuModel.PosOrderType == PosOrderType.EmailOrder)
            {
                // InvoiceMail was checked as non-empty in SaveOrder, so the send address is always
                // the value in the invoice mail box.
                resieptPayMenuModel.SendEmail = InvoiceMail;
                var request = await PosCommonLogic.GenerateInvoiceEmailReport(resieptPayMenuModel, companyResponse, orderResponse, Report);
                var response = await SellaFenGeneralClient.SendReportOrderEmail(request);
                if (response.Success == false)
                {
                    ToastService.ShowError("Ordren er oprettet men noget gik galt ved afsendelse af mail");
                    return;
                }
                // Moves the parent to tab 0 only after the mail was sent successfully.
                await TabChange.InvokeAsync(0);
            }
        }
        catch (Exception)
        {
            throw;
        }
    }
    /// <summary>
    /// Copies the company fields and both response payloads into one model, wraps it in a named
    /// ObjectDataSource and binds it to the report. The report gets 20-unit margins and a 600 by
    /// 800 page in its own measurement units. CreateDocument builds the pages here, so the viewer
    /// and the e-mail step get a finished document.
    /// </summary>
    private InvoiceReport PrintInvoiceReport(CompanyInfoModel company, ResponseModel<Orders> orderResponse,
    ResponseModel<List<OrderLine>> orderLineResponse)

    {
        var reportModel = new InvoiceReportModel();
        reportModel.CompanyName = company.Name;
        reportModel.CVR = company.CVR;
        reportModel.Address = company.Address;
        reportModel.City = company.City;
        reportModel.Zip = company.Zip;
        reportModel.Logo = company.Logo;
        reportModel.OrderLines = orderLineResponse.Data;
        reportModel.Orders = orderResponse.Data;
        var ds = new ObjectDataSource();
        ds.Name = "InvoiceReportModel";
        ds.DataSource = reportModel;
        ds.Fill();
        var invoiceReport = new InvoiceReport();
        invoiceReport.DataSource = ds;
        invoiceReport.Margins.Left = 20;
        invoiceReport.Margins.Right = 20;
        invoiceReport.Margins.Top = 20;
        invoiceReport.Margins.Bottom = 20;
        invoiceReport.PageSize = new System.Drawing.Size(600, 800);
        invoiceReport.CreateDocument();
        return invoiceReport;
    }
    /// <summary>
    /// Same steps as PrintInvoiceReport, using OrderReportModel, an "OrderReportModel" data source
    /// and the OrderReport layout.
    /// </summary>
    private OrderReport PrintOrderReport(CompanyInfoModel company, ResponseModel<Orders> orderResponse,
    ResponseModel<List<OrderLine>> orderLineResponse)

    {
        var reportModel = new OrderReportModel();
        reportModel.CompanyName = company.Name;
        reportModel.CVR = company.CVR;
        reportModel.Address = company.Address;
        reportModel.City = company.City;
        reportModel.Zip = company.Zip;
        reportModel.Logo = company.Logo;
        reportModel.OrderLines = orderLineResponse.Data;
        reportModel.Orders = orderResponse.Data;
        var ds = new ObjectDataSource();
        ds.Name = "OrderReportModel";
        ds.DataSource = reportModel;
        ds.Fill();
        var orderReport = new OrderReport();
        orderReport.DataSource = ds;
        orderReport.Margins.Left = 20;
        orderReport.Margins.Right = 20;
        orderReport.Margins.Top = 20;
        orderReport.Margins.Bottom = 20;
        orderReport.PageSize = new System.Drawing.Size(600, 800);
        orderReport.CreateDocument();
        return orderReport;
    }
    /// <summary>
    /// Same steps as PrintInvoiceReport, using OfferReportModel, an "OfferReportModel" data source
    /// and the OfferReport layout.
    /// </summary>
    private OfferReport PrintOfferReport(CompanyInfoModel company, ResponseModel<Orders> orderResponse,
    ResponseModel<List<OrderLine>> orderLineResponse)

    {
        var reportModel = new OfferReportModel();
        reportModel.CompanyName = company.Name;
        reportModel.CVR = company.CVR;
        reportModel.Address = company.Address;
        reportModel.City = company.City;
        reportModel.Zip = company.Zip;
        reportModel.Logo = company.Logo;
        reportModel.OrderLines = orderLineResponse.Data;
        reportModel.Orders = orderResponse.Data;
        var ds = new ObjectDataSource();
        ds.Name = "OfferReportModel";
        ds.DataSource = reportModel;
        ds.Fill();
        var offerReport = new OfferReport();
        offerReport.DataSource = ds;
        offerReport.Margins.Left = 20;
        offerReport.Margins.Right = 20;
        offerReport.Margins.Top = 20;
        offerReport.Margins.Bottom = 20;
        offerReport.PageSize = new System.Drawing.Size(600, 800);
        offerReport.CreateDocument();
        return offerReport;
    }
    /// <summary>
    /// Runs TransferKompasCustomers and reports the outcome. CustomerList is not reloaded
    /// afterwards, so the combo box shows the old list until a search or GetCustomers runs.
    /// </summary>
    private async Task UpdateCustomers()
    {
        ToastService.ShowInfo("Henter Kunder");
        var response = await CustomerClient.TransferKompasCustomers();
        if (response.Success == true)
        {
            ToastService.ShowSuccess("Kunder er opdateret");
        }
        else
        {
            ToastService.ShowError(response.Message);
        }
    }

    /// <summary>
    /// Builds a grid with three rows (a 50px header, a flexible middle and an auto-height bottom)
    /// and three columns, the middle one 60% wide. The header and menu span all three columns and
    /// the customer form sits in the middle cell. Each RenderFragment lambda gets its own builder,
    /// so its sequence numbers restart at 0, while the two popups continue the outer sequence.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<DxGridLayout>(0);
        builder.AddAttribute(1, "style", "height:500px");
        builder.AddAttribute(2, "ColumnSpacing", "8px");
        builder.AddAttribute(3, "RowSpacing", "8px");
        builder.AddAttribute(4, "Rows", (RenderFragment)(rows =>
        {
            rows.OpenComponent<DxGridLayoutRow>(0);
            rows.AddAttribute(1, "Height", "50px");
            rows.CloseComponent();
            rows.OpenComponent<DxGridLayoutRow>(2);
            rows.CloseComponent();
            rows.OpenComponent<DxGridLayoutRow>(3);
            rows.AddAttribute(4, "Height", "auto");
            rows.CloseComponent();
        }));
        builder.AddAttribute(5, "Columns", (RenderFragment)(columns =>
        {
            columns.OpenComponent<DxGridLayoutColumn>(0);
            columns.CloseComponent();
            columns.OpenComponent<DxGridLayoutColumn>(1);
            columns.AddAttribute(2, "Width", "60%");
            columns.CloseComponent();
            columns.OpenComponent<DxGridLayoutColumn>(3);
            columns.CloseComponent();
        }));
        builder.AddAttribute(6, "Items", (RenderFragment)(items =>
        {
            items.OpenComponent<DxGridLayoutItem>(0);
            items.AddAttribute(1, "Row", 0);
            items.AddAttribute(2, "Column", 0);
            items.AddAttribute(3, "ColumnSpan", 3);
            items.AddAttribute(4, "Template", (RenderFragment)(header =>
            {
                header.AddMarkupContent(0, "<div class=\"gridlayout-header gridlayout-item\"><img src=\"/images/SellaFen/invoice.png\" width=\"25\"></div>");
            }));
            items.CloseComponent();

            items.OpenComponent<DxGridLayoutItem>(5);
            items.AddAttribute(6, "Row", 1);
            items.AddAttribute(7, "Column", 1);
            items.AddAttribute(8, "Template", (RenderFragment)BuildCustomerForm);
            items.CloseComponent();

            items.OpenComponent<DxGridLayoutItem>(9);
            items.AddAttribute(10, "Row", 2);
            items.AddAttribute(11, "Column", 0);
            items.AddAttribute(12, "ColumnSpan", 3);
            items.AddAttribute(13, "Template", (RenderFragment)(menu =>
            {
                menu.OpenComponent<InvoicePayMenu>(0);
                // Each menu event lands in SaveOrder with the user's print/e-mail and order-type
                // choice.
                menu.AddAttribute(1, "IsChangedEvent", EventCallback.Factory.Create<ResieptPayMenuModel>(this, SaveOrder));
                menu.CloseComponent();
            }));
            items.CloseComponent();
        }));
        builder.CloseComponent();

        builder.OpenComponent<DxPopup>(7);
        builder.AddAttribute(8, "HeaderText", "Opret ny kunde");
        // The popup reads CreateCustomerPopUp on each render; the "Opret" button in the customer
        // form sets it to true.
        builder.AddAttribute(9, "Visible", CreateCustomerPopUp);
        builder.AddAttribute(10, "VisibleChanged", EventCallback.Factory.Create<bool>(this, value => CreateCustomerPopUp = value));
        builder.AddAttribute(11, "ChildContent", (RenderFragment)(popup =>
        {
            popup.OpenComponent<EditForm>(0);
            popup.AddAttribute(1, "Model", Customers);
            // The submit comes from the button with SubmitFormOnClick below; validation failures
            // never reach CreateNewCustomer.
            popup.AddAttribute(2, "OnValidSubmit", EventCallback.Factory.Create<EditContext>(this, CreateNewCustomer));
            popup.AddAttribute(3, "ChildContent", (RenderFragment<EditContext>)(editContext => form =>
            {
                form.OpenComponent<DataAnnotationsValidator>(0);
                form.CloseComponent();
                form.OpenComponent<DxFormLayout>(1);
                form.AddAttribute(2, "ChildContent", (RenderFragment)(layout =>
                {
                    // Each call passes a getter for the shown text, a setter for edits and an
                    // expression that ties the validation message to the same Customers property.
                    AddCustomerTextField(layout, 0, "Firmanavn", 12, () => Customers.Name, value => Customers.Name = value, () => Customers.Name);
                    AddCustomerTextField(layout, 1, "Adresse", 12, () => Customers.Address1, value => Customers.Address1 = value, () => Customers.Address1);
                    AddCustomerTextField(layout, 2, "Postnr.", 4, () => Customers.PostalCode, value => Customers.PostalCode = value, () => Customers.PostalCode);
                    AddCustomerTextField(layout, 3, "By", 8, () => Customers.City, value => Customers.City = value, () => Customers.City);
                    AddCustomerTextField(layout, 4, "Telefon", 6, () => Customers.Phone, value => Customers.Phone = value, () => Customers.Phone);
                    AddCustomerTextField(layout, 5, "E-mail", 6, () => Customers.Email, value => Customers.Email = value, () => Customers.Email);
                    AddCustomerTextField(layout, 6, "CVR nr.", 10, () => Customers.TaxNo, value => Customers.TaxNo = value, () => Customers.TaxNo);
                    AddCustomerTextField(layout, 7, "Land", 10, () => Customers.Country, value => Customers.Country = value, () => Customers.Country);

                    // Sequence 8 follows the eight regions numbered 0 to 7 above.
                    layout.OpenComponent<DxFormLayoutItem>(8);
                    layout.AddAttribute(9, "ColSpanSm", 2);
                    layout.AddAttribute(10, "ChildContent", (RenderFragment<object>)(context => field =>
                    {
                        field.OpenComponent<DxButton>(0);
                        field.AddAttribute(1, "RenderStyle", ButtonRenderStyle.Primary);
                        field.AddAttribute(2, "SubmitFormOnClick", true);
                        field.AddAttribute(3, "RenderStyleMode", ButtonRenderStyleMode.Contained);
                        field.AddAttribute(4, "Text", "Opret");
                        field.AddAttribute(5, "SizeMode", SizeMode.Medium);
                        field.CloseComponent();
                    }));
                    layout.CloseComponent();
                }));
                form.CloseComponent();
            }));
            popup.CloseComponent();
        }));
        builder.CloseComponent();

        builder.OpenComponent<DxPopup>(12);
        builder.AddAttribute(13, "HeaderText", "Recipt.");
        builder.AddAttribute(14, "Width", "800");
        // Report is read at render time, so the viewer shows whatever SuccessActions assigned
        // before StateHasChanged.
        builder.AddAttribute(15, "Visible", IsPrint);
        builder.AddAttribute(16, "VisibleChanged", EventCallback.Factory.Create<bool>(this, value => IsPrint = value));
        builder.AddAttribute(17, "ChildContent", (RenderFragment)(popup =>
        {
            popup.OpenComponent<DxReportViewer>(0);
            popup.AddAttribute(1, "SizeMode", SizeMode.Large);
            popup.AddAttribute(2, "Zoom", 1d);
            popup.AddAttribute(3, "RootCssClasses", "w-100");
            popup.AddAttribute(4, "SinglePagePreview", true);
            popup.AddAttribute(5, "Report", Report);
            // The reference is stored so SuccessActions can hide viewer tabs through
            // TabPanelModel.
            popup.AddComponentReferenceCapture(6, reference => Viewer = (DxReportViewer)reference);
            popup.CloseComponent();
        }));
        builder.CloseComponent();
    }

    /// <summary>
    /// Renders the middle cell: the customer combo box, the create and update buttons, and three
    /// text boxes whose values feed the order and the e-mail.
    /// </summary>
    private void BuildCustomerForm(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "gridlayout-header gridlayout-item");
        builder.OpenComponent<DxFormLayout>(2);
        builder.AddAttribute(3, "ChildContent", (RenderFragment)(layout =>
        {
            layout.OpenComponent<DxFormLayoutItem>(0);
            layout.AddAttribute(1, "Field", "Name");
            layout.AddAttribute(2, "ColSpanSm", 9);
            layout.AddAttribute(3, "Caption", "Vælg Kunde:");
            layout.AddAttribute(4, "ChildContent", (RenderFragment<object>)(context => field =>
            {
                // Shows CustomerWithName and stores the Customer field as the value.
                // AllowUserInput sends typed text to SearchCustomer, and closing the dropdown
                // triggers the e-mail lookup.
                field.OpenComponent<DxComboBox<CustomerDropDownModel, string>>(0);
                field.AddAttribute(1, "DropDownVisibleChanged", EventCallback.Factory.Create<bool>(this, DropDownVisibleChanged));
                field.AddAttribute(2, "FilteringMode", DataGridFilteringMode.Contains);
                field.AddAttribute(3, "Data", CustomerList);
                field.AddAttribute(4, "TextFieldName", "CustomerWithName");
                field.AddAttribute(5, "ValueFieldName", "Customer");
                field.AddAttribute(6, "NullText", customerchoose);
                field.AddAttribute(7, "AllowUserInput", true);
                field.AddAttribute(8, "ListRenderMode", ListRenderMode.Virtual);
                field.AddAttribute(9, "TextChanged", EventCallback.Factory.Create<string>(this, SearchCustomer));
                field.AddAttribute(10, "Value", ChoseCustomer);
                field.AddAttribute(11, "ValueChanged", EventCallback.Factory.Create<string>(this, value => ChoseCustomer = value));
                field.AddAttribute(12, "ValueExpression", (Expression<Func<string>>)(() => ChoseCustomer!));
                field.AddComponentReferenceCapture(13, reference => ComboBox = (DxComboBox<CustomerDropDownModel, string>)reference);
                field.CloseComponent();
                // Rendered right after the combo box; the sequence number 14 continues the field
                // builder's own numbering.
                if (CustomerMissing)
                {
                    field.AddMarkupContent(14, "<div style=\"color: red;\">Du skal vælge en kunde.</div>");
                }
            }));
            layout.CloseComponent();

            layout.OpenComponent<DxFormLayoutItem>(5);
            layout.AddAttribute(6, "ColSpanSm", 3);
            layout.AddAttribute(7, "ChildContent", (RenderFragment<object>)(context => field =>
            {
                field.OpenElement(0, "div");
                field.AddAttribute(1, "class", "d-flex flex-row gap-2 pb-3 justify-content-end");
                field.OpenComponent<DxButton>(2);
                field.AddAttribute(3, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => CreateCustomerPopUp = true));
                field.AddAttribute(4, "RenderStyle", ButtonRenderStyle.Dark);
                field.AddAttribute(5, "RenderStyleMode", ButtonRenderStyleMode.Contained);
                field.AddAttribute(6, "Text", "Opret");
                field.AddAttribute(7, "SizeMode", SizeMode.Medium);
                field.CloseComponent();
                field.OpenComponent<DxButton>(8);
                field.AddAttribute(9, "Click", EventCallback.Factory.Create<MouseEventArgs>(this, UpdateCustomers));
                field.AddAttribute(10, "RenderStyle", ButtonRenderStyle.Dark);
                field.AddAttribute(11, "RenderStyleMode", ButtonRenderStyleMode.Contained);
                field.AddAttribute(12, "Text", "Opdater");
                field.AddAttribute(13, "SizeMode", SizeMode.Medium);
                field.CloseComponent();
                field.CloseElement();
            }));
            layout.CloseComponent();

            layout.OpenComponent<DxFormLayoutItem>(8);
            layout.AddAttribute(9, "Caption", "Afhented af:");
            layout.AddAttribute(10, "ColSpanSm", 12);
            layout.AddAttribute(11, "ChildContent", (RenderFragment<object>)(context => field =>
            {
                field.OpenComponent<DxTextBox>(0);
                // Two-way bound; the value is read only when BindOrderModel passes it into the
                // order.
                field.AddAttribute(1, "Text", Colectedby);
                field.AddAttribute(2, "TextChanged", EventCallback.Factory.Create<string>(this, value => Colectedby = value));
                field.AddAttribute(3, "TextExpression", (Expression<Func<string>>)(() => Colectedby!));
                field.CloseComponent();
            }));
            layout.CloseComponent();

            layout.OpenComponent<DxFormLayoutItem>(12);
            layout.AddAttribute(13, "Caption", "Rekvisition:");
            layout.AddAttribute(14, "ColSpanSm", 12);
            layout.AddAttribute(15, "ChildContent", (RenderFragment<object>)(context => field =>
            {
                field.OpenComponent<DxTextBox>(0);
                // Two-way bound like the collected-by box; it is also passed into the order model.
                field.AddAttribute(1, "Text", Rekv);
                field.AddAttribute(2, "TextChanged", EventCallback.Factory.Create<string>(this, value => Rekv = value));
                field.AddAttribute(3, "TextExpression", (Expression<Func<string>>)(() => Rekv!));
                field.CloseComponent();
            }));
            layout.CloseComponent();

            layout.OpenComponent<DxFormLayoutItem>(16);
            layout.AddAttribute(17, "Caption", "Faktura mail:");
            layout.AddAttribute(18, "ColSpanSm", 12);
            layout.AddAttribute(19, "ChildContent", (RenderFragment<object>)(context => field =>
            {
                field.OpenComponent<DxTextBox>(0);
                // Prefilled by a customer lookup but editable. A later lookup overwrites any edit,
                // and SaveOrder requires it to be non-empty.
                field.AddAttribute(1, "Text", InvoiceMail);
                field.AddAttribute(2, "TextChanged", EventCallback.Factory.Create<string>(this, value => InvoiceMail = value));
                field.AddAttribute(3, "TextExpression", (Expression<Func<string>>)(() => InvoiceMail!));
                field.CloseComponent();
                if (InvoiceMailMissing)
                {
                    field.AddMarkupContent(4, "<div style=\"color: red;\">Du skal indsætte en emailadresse.</div>");
                }
            }));
            layout.CloseComponent();
        }));
        builder.CloseComponent();
        builder.CloseElement();
    }

    /// <summary>
    /// OpenRegion gives each call its own sequence space, so the inner numbers 0 to 6 repeat safely
    /// across the eight calls and only the outer sequence tells them apart. A ValidationMessage
    /// bound to the same expression shows DataAnnotations errors under each box.
    /// </summary>
    private void AddCustomerTextField(RenderTreeBuilder builder, int sequence, string caption, int colSpan,
        Func<string> getValue, Action<string> setValue, Expression<Func<string>> valueExpression)
    {
        builder.OpenRegion(sequence);
        builder.OpenComponent<DxFormLayoutItem>(0);
        builder.AddAttribute(1, "Caption", caption);
        builder.AddAttribute(2, "ColSpanSm", colSpan);
        builder.AddAttribute(3, "ChildContent", (RenderFragment<object>)(context => field =>
        {
            field.OpenComponent<DxTextBox>(0);
            field.AddAttribute(1, "SizeMode", SizeMode.Large);
            // The getter is called when the fragment renders, so the box always shows the current
            // Customers value.
            field.AddAttribute(2, "Text", getValue());
            field.AddAttribute(3, "TextChanged", EventCallback.Factory.Create<string>(this, setValue));
            field.AddAttribute(4, "TextExpression", valueExpression);
            field.CloseComponent();
            field.OpenComponent<ValidationMessage<string>>(5);
            field.AddAttribute(6, "For", valueExpression);
            field.CloseComponent();
        }));
        builder.CloseComponent();
        builder.CloseRegion();
    }
}

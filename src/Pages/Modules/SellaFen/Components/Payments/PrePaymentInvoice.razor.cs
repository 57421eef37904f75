/*
 * Runs a point-of-sale prepayment screen that takes a deposit for a chosen customer, registers it
 * as an invoice order and then lets the user print or email that invoice. On start it loads the
 * customer drop-down list and reads the saved main register to decide whether card payments use
 * the Bambora terminal or are registered by hand. PrePaymentOrder validates the form and builds
 * one CreateOrderModel through BindOrderModel. Cash goes straight to OrderClient.PrePaymentOrder,
 * while card, MobilePay and split go through TerminalManuulaPayment, which picks TerminalPayment
 * or MannualPayment. Each path that succeeds sets the shared CreatedOrder and invoiceNumber, and a
 * set invoiceNumber opens the print-or-email step. PrintInvoice and SentEmail then reload the
 * order and its lines to build the same InvoiceReport.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using LorraDex.BlazorPlate.Pages.Modules.Shared;
using Blazored.LocalStorage;
using LorraDex.BlazorPlate.Consumers.CustomerModule;
using LorraDex.BlazorPlate.Models.CustomerModule;
using System.Collections.Generic;
using Blazored.Toast.Services;
using System.Linq;
using Microsoft.AspNetCore.Components.Authorization;
using System.Security.Claims;
using LorraDex.BlazorPlate.Models.SellaFen;
using LorraDex.BlazorPlate.Services;
using LorraDex.BlazorPlate.Consumers.OrderModule.Order;
using System.ComponentModel.DataAnnotations;
using LorraDex.BlazorPlate.Consumers.SellaFen.Bambora;
using LorraDex.BlazorPlate.Models.SellaFen.BamboraModel;
using LorraDex.BlazorPlate.Consumers.SellaFen.Register;
using LorraDex.BlazorPlate.Models.OrderModule;
using LorraDex.BlazorPlate.Enums;
using LorraDex.BlazorPlate.Helpers;
using LorraDex.BlazorPlate.Consumers.General.Company;
using LorraDex.BlazorPlate.Models.General;
using LorraDex.BlazorPlate.Pages.Modules.SellaFen.Reports.Invoice;
using DevExpress.Blazor.Reporting.Models;
using LorraDex.BlazorPlate.Consumers.OrderModule.OrderLines;
using LorraDex.BlazorPlate.Models;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;
using LorraDex.BlazorPlate.Consumers.SellaFen.General;
using LorraDex.BlazorPlate.Providers;

namespace LorraDex.BlazorPlate.Pages.Modules.SellaFen.Components.Payments;
public partial class PrePaymentInvoice
{

    [Parameter]
    public EventCallback<int> TabChange { get; set; }

    [Inject]
    private ILocalStorageService LocalStorageService { get; set; }

    [Inject]
    private ICustomerClient CustomerClient { get; set; }

    [Inject]
    private IToastService ToastService { get; set; }

    [Inject]
    private AuthenticationStateProvider AuthenticationStateProvider { get; set; }

    [Inject]
    private LoadingService LoadingService { get; set; }

    [Inject]
    private IOrderClient OrderClient { get; set; }

    [Inject]
    private IBamboraService BamboraService { get; set; }

    [Inject]
    private IRegisterClient RegisterClient { get; set; }

    [Inject]
    private ICompanyInformationClient CompanyInformationClient { get; set; }

    [Inject]
    private IOrderLineClient OrderLineClient { get; set; }

    [Inject]
    private ISellaFenGeneralClient SellaFenGeneralClient { get; set; }

    [Inject]
    private AppState AppState { get; set; }

    /// <summary>
    /// Bound to the payment form; it is replaced with a new instance after a successful payment,
    /// which clears the form, and its InvoiceMail is prefilled when a customer is picked.
    /// </summary>
    private PrePaymentModel prePaymentModel = new PrePaymentModel();
    /// <summary>
    /// Holds the cash and card parts of a split payment; PrePaymentOrder resets it after every
    /// split attempt, whatever the result.
    /// </summary>
    private SplitPaymentModel splitPaymentModel = new SplitPaymentModel();
    private List<CustomerDropDownModel> CustomerList = new List<CustomerDropDownModel>();
    private DevExpress.Blazor.DxComboBox<CustomerDropDownModel, string> ComboBox { get; set; }
    /// <summary>
    /// Id of the selected customer, used both to look up the customer's email and to put the
    /// customer on the order in BindOrderModel.
    /// </summary>
    private string ChoseCustomer { get; set; }
    private Customers Customers = new Customers();
    /// <summary>
    /// Placeholder text of the customer combo box, switched to "Loading..." while GetCustomers
    /// waits for the list.
    /// </summary>
    private string customerchoose = "Vælg kunde";
    /// <summary>
    /// Voucher of the order created by the current payment attempt; PrePaymentOrder clears it
    /// first, so a value from an earlier payment cannot reopen the print-or-email step.
    /// </summary>
    private string invoiceNumber;
    private bool CustomerMissing;
    /// <summary>
    /// Stays false when no main register is stored or the register lookup fails, so card, MobilePay
    /// and split payments then go to the Bambora terminal.
    /// </summary>
    private bool IsManualPayment = false;
    private bool CreateCustomerPopUp;
    private bool SplitPyamentPopUp;
    /// <summary>
    /// Set after a successful payment and cleared once the invoice is printed or the email is sent.
    /// </summary>
    private bool PrintOrEmail;
    /// <summary>
    /// Last order created by any payment path; PrintInvoice and SentEmail do nothing while it is
    /// null.
    /// </summary>
    private Orders CreatedOrder;
    private XtraReport Report = new XtraReport();
    private bool IsPrint;
    /// <summary>
    /// Copy of the invoice email taken before prePaymentModel is reset, so SentEmail still has the
    /// address after the form is cleared.
    /// </summary>
    private string InvoiceEmail;
    private DevExpress.Blazor.Reporting.DxReportViewer Viewer { get; set; }
    protected override async Task OnInitializedAsync()
    {
        // Customers load before the register check, and a failed lookup only shows a toast, so the
        // screen still opens.
        await GetCustomers();
        var mainRegister = await LocalStorageService.GetItemAsync<MainRegister>("MainRegister");
        if (mainRegister != null)
        {
            var register = await RegisterClient.GetRegistersById(mainRegister.RegisterId.Value);
            if (register.Success)
            {
                // When the register's POSTerminal is Mannuly, card, MobilePay and split payments
                // skip the Bambora terminal. The order is then registered directly through
                // MannualPayment.
                IsManualPayment = register.Data.POSTerminal == (int)POSTerminalEnum.Mannuly;
                StateHasChanged();
            }
        }
        // Sent whether or not a register was found.
        await AppState.SendMessage("RefreshBasket");
    }

    private async Task GetCustomers()
    {
        // The placeholder returns to its normal text on both success and failure.
        customerchoose = "Loading...";
        var CustomerResponse = await CustomerClient.GetCustomerDropDownList();
        if (CustomerResponse.Success)
        {
            CustomerList = CustomerResponse.Data;
        }
        else
        {
            // On failure the previous CustomerList is kept.
            ToastService.ShowError(CustomerResponse.Message);
        }
        customerchoose = "Vælg kunde";
    }

    private async Task SearchCustomer(string customer)
    {
        // Empty input and any text containing a hyphen send no request and keep the current list.
        if (string.IsNullOrEmpty(customer) || customer.Contains("-"))
            return;
        var CustomerResponse = await CustomerClient.GetCustomersBySearchString(customer);
        if (CustomerResponse.Success)
        {
            CustomerList = CustomerResponse.Data;
            // Opens the drop-down so that the new matches are shown at once.
            ComboBox.DropDownVisible = true;
        }
        else
        {
            ToastService.ShowError(CustomerResponse.Message);
        }
    }

    private async Task DropDownVisibleChanged(bool isOpen)
    {
        // Acts only when the drop-down closes with a customer chosen. If the lookup fails,
        // InvoiceMail is left unchanged, but CustomerMissing is still cleared.
        if (!isOpen && !string.IsNullOrEmpty(ChoseCustomer))
        {
            var customerResponse = await CustomerClient.GetCustomerById(ChoseCustomer);
            if (customerResponse.Success)
            {
                prePaymentModel.InvoiceMail = customerResponse.Data.Email;
            }
            CustomerMissing = false; 
            StateHasChanged();
        }
    }

    /// <summary>
    /// Creates the customer from the popup's Customers model. On success it reloads the list and
    /// closes the popup; on failure the popup stays open and shows the error.
    /// </summary>
    private async Task CreateNewCustomer()
    {
        LoadingService.IsLoading = true;
        var result = await CustomerClient.CreateCustomer(Customers);
        if (result.Success)
        {
            ToastService.ShowSuccess("Kunden er oprettet");
            await GetCustomers();
            CreateCustomerPopUp = false;
        }
        else
        {
            ToastService.ShowError(result.Message);
        }
        LoadingService.IsLoading = false;
    }

    private async Task PrePaymentOrder(PaymentType paymentType)
    {
        try
        {
            var validations = new ValidationContext(prePaymentModel, serviceProvider: null, items: null);
            var results = new List<ValidationResult>();

            // With validateAllProperties set to true, every data-annotation attribute on the model
            // is checked, not only Required ones.
            if (Validator.TryValidateObject(prePaymentModel, validations, results, true))
            {
                var mainRegister = await LocalStorageService.GetItemAsync<MainRegister>("MainRegister");
                if (mainRegister is null)
                {
                    ToastService.ShowError("Kassen er ikke startet");
                    return;
                }
                // A zero amount is rejected only for cash and card. MobilePay with Amount 0 passes
                // this check, and a split payment takes its amounts from splitPaymentModel
                // instead.
                if ((paymentType == PaymentType.Cash || paymentType == PaymentType.Card) && prePaymentModel.Amount == 0)
                {
                    ToastService.ShowError("Indtast venligst et beløb");
                    return;
                }
                // Loading is switched on here, so every early return below has to switch it off
                // again.
                LoadingService.IsLoading = true;
                var authState = await AuthenticationStateProvider.GetAuthenticationStateAsync();
                var userId = authState.User.FindFirst(c => c.Type == ClaimTypes.NameIdentifier)?.Value;
                // The model is built once; each branch below only fills in the amount fields its
                // payment type uses.
                var createOrderModel = BindOrderModel(mainRegister, userId, paymentType);
                invoiceNumber = null;
                
                // Cash skips the terminal and the manual path and registers the order at once with
                // the cash amount.
                if (paymentType == PaymentType.Cash)
                {
                    createOrderModel.CashAmount = prePaymentModel.Amount;
                    var createOrderResponse = await OrderClient.PrePaymentOrder(createOrderModel);
                    if (!createOrderResponse.Success)
                    {
                        ToastService.ShowError(createOrderResponse.Message);
                        LoadingService.IsLoading = false;
                        return;
                    }
                    CreatedOrder = createOrderResponse.Data;
                    invoiceNumber = CreatedOrder.Voucher;
                }
                else if (paymentType == PaymentType.MobilePay)
                {
                    // MobilePay is handled exactly like card: the amount goes in CardAmount and
                    // follows the terminal or manual choice.
                    createOrderModel.CardAmount = prePaymentModel.Amount;
                    await TerminalManuulaPayment(createOrderModel);
                }
                else if (paymentType == PaymentType.Card)
                {
                    createOrderModel.CardAmount = prePaymentModel.Amount;
                    await TerminalManuulaPayment(createOrderModel);
                }
                else if (paymentType == PaymentType.Split)
                {
                    // Both parts come from the split popup. For example, cash 200 and card 300 put
                    // 200 in CashAmount and 300 in CardAmount, and only the 300 reaches the
                    // terminal.
                    createOrderModel.CashAmount = splitPaymentModel.CashAmount;
                    createOrderModel.CardAmount = splitPaymentModel.CardAmount;
                    await TerminalManuulaPayment(createOrderModel);
                    SplitPyamentPopUp = false;
                    splitPaymentModel = new SplitPaymentModel();
                }
                // Success is recognised only by a voucher being set. Failures inside the helpers
                // show their own toasts and leave it null, so the form keeps its values for a
                // retry.
                if (!string.IsNullOrEmpty(invoiceNumber))
                {
                    PrintOrEmail = true;
                    InvoiceEmail = prePaymentModel.InvoiceMail;
                    prePaymentModel = new PrePaymentModel();
                    ToastService.ShowSuccess("Indbetaling afsluttet");
                }
                LoadingService.IsLoading = false;
            }
            else
            {
                // Only errors on InvoiceMail produce a message; other validation failures end the
                // call with no toast.
                foreach (var error in results)
                {
                    var memberName = error.MemberNames.FirstOrDefault();
                    if (memberName == "InvoiceMail")
                    {
                        ToastService.ShowError("Indtast venligst en gyldig email");
                    }
                }
            }
        }
        catch (Exception e)
        {
            ToastService.ShowError(e.Message);
            LoadingService.IsLoading = false;
            throw;
        }
    }

    /// <summary>
    /// Only opens the split popup; the payment itself runs when PrePaymentOrder is called with
    /// PaymentType.Split.
    /// </summary>
    private async Task SplitPayment()
    {
        SplitPyamentPopUp = true;
    }

    private CreateOrderModel BindOrderModel(MainRegister mainRegister, string userId, PaymentType paymentType)
    {
        // Every prepayment is registered as a kontantsalg order for the current register. The
        // PaymentType enum value is stored as its number.
        var createOrderModel = new CreateOrderModel
        {
            UserId = userId,
            PaymentType = (int)paymentType,
            PosOrderType = (int)OrderType.Cash,
            RegisterId = mainRegister.RegisterId.Value
        };
        // The order type, the chosen customer and the form's Colectedby and Rekv values are passed
        // to PosCommonLogic, which builds the order header.
        createOrderModel.Orders = PosCommonLogic.BindOrderModel(createOrderModel.PosOrderType, ChoseCustomer, prePaymentModel.Colectedby, prePaymentModel.Rekv);
        createOrderModel.IsInvoice = true;
        return createOrderModel;
    }

    /// <summary>
    /// Chooses the payment path from IsManualPayment, which OnInitializedAsync set from the
    /// register's POSTerminal.
    /// </summary>
    private async Task TerminalManuulaPayment(CreateOrderModel createOrderModel)
    {
        if (IsManualPayment)
        {
            await MannualPayment(createOrderModel);
        }
        else
        {
            await TerminalPayment(createOrderModel);
        }
    }

    /// <summary>
    /// Charges the terminal first and registers the order only after the terminal reports success.
    /// If order creation then fails, the customer has already paid, which is why an info toast is
    /// shown before the error.
    /// </summary>
    private async Task TerminalPayment(CreateOrderModel createOrderModel)
    {
        try
        {
            // The register is read again here. If it is missing, the method returns without
            // setting invoiceNumber, so the caller treats the attempt as failed.
            var mainRegister = await LocalStorageService.GetItemAsync<MainRegister>("MainRegister");
            if (mainRegister is null)
            {
                ToastService.ShowError("Kassen er ikke startet");
                return;
            }
            LoadingService.IsLoading = true;
            var terminalPayment = new TerminalPaymentReqest();
            // Only CardAmount is charged on the terminal; the cash part of a split payment is
            // recorded on the order but never sent to the device.
            terminalPayment.PaymentModel.amounts.@base = createOrderModel.CardAmount;
            // The currency is always DKK, whatever the register or order says.
            terminalPayment.PaymentModel.amounts.currencySymbol = "DKK";
            terminalPayment.RegisterId = mainRegister.RegisterId.Value;
            var terminalPaymentResponse = await BamboraService.TerminalPayment(terminalPayment);
            if (terminalPaymentResponse.Success)
            {
                var authState = await AuthenticationStateProvider.GetAuthenticationStateAsync();
                var userId = authState.User.FindFirst(c => c.Type == ClaimTypes.NameIdentifier)?.Value;
                
                var createOrderResponse = await OrderClient.PrePaymentOrder(createOrderModel);
                if (!createOrderResponse.Success)
                {
                    ToastService.ShowInfo("Betalingen er modtaget men noget gik galt ved oprettelse af ordren");
                    ToastService.ShowError(createOrderResponse.Message);
                    LoadingService.IsLoading = false;
                    return;
                }
                CreatedOrder = createOrderResponse.Data;
                invoiceNumber = CreatedOrder.Voucher;
            }
            else
            {
                // A declined or failed terminal payment creates no order.
                ToastService.ShowError(terminalPaymentResponse.Message);
            }
            LoadingService.IsLoading = false;
        }
        catch (Exception)
        {
            LoadingService.IsLoading = false;
            throw;
        }
    }

    /// <summary>
    /// No device is involved: the order is registered directly with the amounts already set on the
    /// model, and a failure shows the same payment-received warning as the terminal path.
    /// </summary>
    private async Task MannualPayment(CreateOrderModel createOrderModel)
    {
        try
        {
            var mainRegister = await LocalStorageService.GetItemAsync<MainRegister>("MainRegister");
            if (mainRegister is null)
            {
                ToastService.ShowError("Kassen er ikke startet");
                return;
            }
            LoadingService.IsLoading = true;
            var authState = await AuthenticationStateProvider.GetAuthenticationStateAsync();
            var userId = authState.User.FindFirst(c => c.Type == ClaimTypes.NameIdentifier)?.Value; 
            
            ResponseModel<Orders> createOrderResponse = await OrderClient.PrePaymentOrder(createOrderModel);
            if (!createOrderResponse.Success)
            {
                ToastService.ShowInfo("Betalingen er modtaget men noget gik galt ved oprettelse af ordren");
                ToastService.ShowError(createOrderResponse.Message);
                LoadingService.IsLoading = false;
                return;
            }
            CreatedOrder = createOrderResponse.Data;
            invoiceNumber = CreatedOrder.Voucher;
            LoadingService.IsLoading = false;
        }
        catch (Exception)
        {
            LoadingService.IsLoading = false;
            throw;
        }
    }

    /// <summary>
    /// Reloads the order by OrderNo and Trail, then loads its lines using the Trail of the reloaded
    /// order. It builds the report, switches to the print view and hides the viewer's thumbnails,
    /// export and search tabs. Any failed lookup stops with a toast and leaves PrintOrEmail set.
    /// </summary>
    private async Task PrintInvoice()
    {
        if (CreatedOrder != null)
        {
            LoadingService.IsLoading = true;
            var companyResponse = await CompanyInformationClient.GetCompanyInformation();
            if (!companyResponse.Success)
            {
                ToastService.ShowError("Company Info not found");
                LoadingService.IsLoading = false;
                return;
            }
            var company = companyResponse.Data;
            // The created order is fetched again rather than reused, so the report shows the
            // stored order data.
            var orderResponse = await OrderClient.GetOrderByOrderNo(CreatedOrder.OrderNo,CreatedOrder.Trail.ToString());
            if (!orderResponse.Success)
            {
                ToastService.ShowError("Ordren er oprettet. Noget gik galt under udskrift.");
                LoadingService.IsLoading = false;
                return;
            }
            var orderLineResponse = await OrderLineClient.GetOrderLineByInvoiceNumber(CreatedOrder.OrderNo, orderResponse.Data.Trail.ToString());
            if (!orderLineResponse.Success)
            {
                ToastService.ShowError("Order lines not found.");
                LoadingService.IsLoading = false;
                return;
            }
            Report = PrintInvoiceReport(company, orderResponse, orderLineResponse);
            IsPrint = true;
            PrintOrEmail = false;
            StateHasChanged();
            // The viewer tabs are changed after the print view has been requested to render.
            Viewer.TabPanelModel[TabContentKind.Thumbnails].Visible = false;
            Viewer.TabPanelModel[TabContentKind.Export].Visible = false;
            Viewer.TabPanelModel[TabContentKind.Search].Visible = false;
            LoadingService.IsLoading = false;
        }
    }

    /// <summary>
    /// Follows the same lookups as PrintInvoice, then exports the report as a PDF and mails it to
    /// the address saved at payment time. If the send fails, PrintOrEmail stays set so the user can
    /// try again or print instead.
    /// </summary>
    private async Task SentEmail()
    {
        if (CreatedOrder == null)
            return;
        LoadingService.IsLoading = true;
        var companyResponse = await CompanyInformationClient.GetCompanyInformation();
        if (!companyResponse.Success)
        {
            ToastService.ShowError("Company Info not found");
            LoadingService.IsLoading = false;
            return;
        }
        var company = companyResponse.Data;
        var orderResponse = await OrderClient.GetOrderByOrderNo(CreatedOrder.OrderNo, CreatedOrder.Trail.ToString());
        if (!orderResponse.Success)
        {
            ToastService.ShowError("Ordren er oprettet. Noget gik galt under udskrift.");
            LoadingService.IsLoading = false;
            return;
        }
        var orderLineResponse = await OrderLineClient.GetOrderLineByInvoiceNumber(CreatedOrder.OrderNo, orderResponse.Data.Trail.ToString());
        if (!orderLineResponse.Success)
        {
            ToastService.ShowError("Order lines not found.");
            LoadingService.IsLoading = false;
            return;
        }
        Report = PrintInvoiceReport(company, orderResponse, orderLineResponse);
        var mailRequest = new MailRequest();
        mailRequest.ToEmail = InvoiceEmail;
        // The subject is built from the company name returned by the company lookup above.
        mailRequest.Subject = "Dokument fra " + companyResponse.Data.Name;
        Attachments attachments = new Attachments();
        // The attachment is named after the order's voucher, for example Faktura_1234.pdf for
        // voucher 1234.
        attachments.FileName = "Faktura_" + orderResponse.Data.Voucher + ".pdf";
        using (MemoryStream memory = new MemoryStream())
        {
            // The PDF is rendered into memory, and ToArray copies the bytes before the stream is
            // disposed, so nothing is written to disk.
            await Report.ExportToPdfAsync(memory);
            attachments.FileArray = memory.ToArray();
        }
        mailRequest.Attachments = new List<Attachments>()
                    {
                        attachments
                    };
        var mailResponse = await SellaFenGeneralClient.SendReportOrderEmail(mailRequest);
        if (!mailResponse.Success)
        {
            ToastService.ShowError("Ordren er oprettet men noget gik galt ved afsendelse af mail");
            LoadingService.IsLoading = false;
            return;
        }
        ToastService.ShowSuccess("Email Sent successfully");
        PrintOrEmail = false;
        LoadingService.IsLoading = false;
    }

    /// <summary>
    /// Despite its name, it only builds the report. Company details, the order and its lines are
    /// gathered into one InvoiceReportModel, which an ObjectDataSource wraps as the report's data.
    /// The report gets margins of 20 on every side and a page size of 600 by 800. CreateDocument
    /// generates the pages, so both the viewer and the PDF export get a finished document.
    /// </summary>
    private InvoiceReport PrintInvoiceReport(CompanyInfoModel company, ResponseModel<Orders> orderResponse, ResponseModel<List<OrderLine>> orderLineResponse)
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
        var source = new DevExpress.DataAccess.ObjectBinding.ObjectDataSource();
        source.Name = "InvoiceReportModel";
        source.DataSource = reportModel;
        source.Fill();
        var report = new InvoiceReport();
        report.DataSource = source;
        report.Margins.Left = 20;
        report.Margins.Right = 20;
        report.Margins.Top = 20;
        report.Margins.Bottom = 20;
        report.PageSize = new System.Drawing.Size(600, 800);
        report.CreateDocument();
        return report;
    }

    /// <summary>
    /// Starts the transfer of customers on the server but does not reload CustomerList; the
    /// drop-down keeps its old entries until GetCustomers or a search runs again.
    /// </summary>
    private async Task UpdateCustomers()
    {
        ToastService.ShowInfo("Henter Kunder");
        var updateResponse = await CustomerClient.TransferKompasCustomers();
        if (updateResponse.Success)
        {
            ToastService.ShowSuccess("Kunder er opdateret");
        }
        else
        {
            ToastService.ShowError(updateResponse.Message);
        }
    }
}

/*
 * Code-behind for a page that lists order transaction logs and lets the user print a receipt or
 * return its items into a basket. It loads a paged transaction log data source once at
 * initialization. GerOrderLines fetches a receipt's lines into DataReturnLines and sets one of two
 * flags. ReturnOrder then adds either all of those lines or a single log to the basket stored in
 * local storage, and clears both flags. PrintReceipt resolves the receipt number to an order,
 * builds a receipt report from it and shows it in the viewer.
 */
using Blazored.LocalStorage;
using Blazored.Toast.Services;
using DevExpress.Blazor;
using DevExpress.Blazor.Reporting;
using DevExpress.Blazor.Reporting.Models;
using DevExpress.XtraReports.UI;
using DevExpress.XtraPrinting;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using LorraDex.BlazorPlate.Consumers.SellaFen.BasketItem;
using LorraDex.BlazorPlate.Consumers.SellaFen.TransactionLog;
using LorraDex.BlazorPlate.Consumers.General.Company;
using LorraDex.BlazorPlate.Consumers.OrderModule.Order;
using LorraDex.BlazorPlate.Consumers.OrderModule.OrderLines;
using LorraDex.BlazorPlate.Helpers;
using LorraDex.BlazorPlate.Models;
using LorraDex.BlazorPlate.Models.SellaFen;
using LorraDex.BlazorPlate.Models.General;
using LorraDex.BlazorPlate.Models.OrderModule;
using LorraDex.BlazorPlate.Pages.Modules.SellaFen.Reports.Receipts;
using LorraDex.BlazorPlate.Pages.Modules.Shared;
using LorraDex.BlazorPlate.Providers;
using LorraDex.BlazorPlate.Services;

namespace LorraDex.BlazorPlate.Pages.Modules.SellaFen.Main
{
    public partial class ReturnList
    {
        /// <summary>
        /// State flags shared across the methods: GerOrderLines sets the first two as opposites,
        /// ReturnOrder clears both, and PrintReceipt sets IsPrint once a report is built.
        /// </summary>
        bool returnLinesRecipt = false;
        bool returnRecipt = false;
        bool IsPrint = false;
        [Inject]
        IServiceProvider ServiceProvider { get; set; }

        [Inject]
        ITransactionLogClient TransactionLogClient { get; set; }

        [Inject]
        LoadingService LoadingService { get; set; }

        [Inject]
        ILocalStorageService LocalStorageService { get; set; }


        [Inject]
        IToastService ToastService { get; set; }
        [Inject]

        IBasketItemClient BasketItemClient { get; set; }

        [Inject]
        AppState AppState { get; set; }


        [Inject]
        IOrderClient OrderClient { get; set; }
        [Inject]
        IOrderLineClient OrderLineClient { get; set; }
        [Inject]
        ICompanyInformationClient CompanyInformationClient { get; set; }

        object Data { get; set; }
        DxReportViewer Viewer { get; set; }

        XtraReport Report = new XtraReport();

        IEnumerable<TransationLogs> DataReturnLines { get; set; }

        protected override void OnInitialized()
        {
            try
            {
                // Data is built once from the paginated transaction log endpoint; the catch only
                // rethrows, so a failure surfaces unchanged.
                Data = new DevExpressCustomDataSource<TransationLogs>(ServiceProvider).Load("TransactionLog/GetTransationLogsOrdersPagination");

            }
            catch (Exception)
            {
                throw;
            }
        }

        private async Task GerOrderLines(TransationLogs transationLogs, bool isReturnLinesRecipt)
        {
            try
            {
                LoadingService.IsLoading = true;
                // The lines are looked up by the receipt number of the chosen log.
                var result = await TransactionLogClient.GetTransationLogsItemByReceiptNumber(transationLogs.ReceiptNumber);
                if (result.Success)
                {
                    DataReturnLines = result.Data;
                }
                else
                {
                    // On a failed lookup the popup still opens, but with no lines, so returning
                    // the whole receipt adds nothing.
                    DataReturnLines = new List<TransationLogs>();

                }
                // The flags are set whether or not the lookup succeeded, so exactly one is true
                // afterward: passing true gives returnLinesRecipt true and returnRecipt false.
                returnLinesRecipt = isReturnLinesRecipt;
                returnRecipt = !isReturnLinesRecipt;
                LoadingService.IsLoading = false;

            }
            catch (Exception)
            {
                // The loading indicator is reset before rethrowing so it does not stay on after a
                // failed call.
                LoadingService.IsLoading = false;
                throw;
            }
        }


        private async Task PrintReceipt(TransationLogs transationLogs)
        {
            try
            {
                LoadingService.IsLoading = true;
                Orders orders = null;
                var lines = new List<OrderLine>();
                bool isInvoice = false;
                // The receipt number is tried first as an invoice number and only then as an order
                // number; isInvoice records which one matched so the matching line lookup is used.
                var invoiceResult = await OrderClient.GetOrderByInvoiceNo(transationLogs.ReceiptNumber);
                if (invoiceResult.Success && invoiceResult.Data != null)
                {
                    orders = invoiceResult.Data;
                    isInvoice = true;
                }

                if (orders == null)
                {

                    var result = await OrderClient.GetOrderByOrderNo(transationLogs.ReceiptNumber);
                    if (result.Success && result.Data != null)
                    {
                        orders = result.Data;

                    }
                }
                if (orders != null)
                {
                    if (isInvoice)
                    {
                        // Invoice lines are looked up by the order number together with Trail
                        // converted to a string.
                        var lineResult = await OrderLineClient.GetOrderLineByInvoiceNumber(orders.OrderNo, orders.Trail.ToString());
                        if (lineResult.Success)
                        {
                            // If a line lookup fails, lines stays the empty list created above.
                            lines = lineResult.Data;
                        }
                    }
                    else
                    {
                        var lineResult = await OrderLineClient.GetOrderLineByOrderNo(orders.OrderNo);
                        if (lineResult.Success)
                        {
                            lines = lineResult.Data;
                        }
                    }

                }


                // Orders may still be null here when neither lookup matched. If the company lookup
                // fails, an error toast is shown, loading is cleared and no report is built.
                var comapyResult = await CompanyInformationClient.GetCompanyInformation();
                if (!comapyResult.Success)
                {
                    ToastService.ShowError("Ordren er oprettet. Noget gik galt under udskrift.");
                    LoadingService.IsLoading = false;
                    return;
                }


                Report = PosCommonLogic.GetRecriptReport(comapyResult.Data, orders, lines);
                // IsPrint is set and a render is requested before the viewer's parameter,
                // thumbnail and document-map tabs are hidden.
                IsPrint = true;
                StateHasChanged();
                Viewer.TabPanelModel[TabContentKind.Parameters].Visible = false;
                Viewer.TabPanelModel[TabContentKind.Thumbnails].Visible = false;
                Viewer.TabPanelModel[TabContentKind.DocumentMap].Visible = false;

                LoadingService.IsLoading = false;

            }
            catch (Exception)
            {
                LoadingService.IsLoading = false;
                throw;
            }
        }



        private async Task ReturnOrder(TransationLogs transationLogs, bool isOrder)
        {
            // The target basket is read from local storage under the key "selectedBasket"; without
            // one, nothing is added and the flags keep their values.
            var selectedbasket = await LocalStorageService.GetItemAsync<Baskets>("selectedBasket");

            if (selectedbasket == null)
            {
                ToastService.ShowError("Please choose basket");
                return;
            }
            // With isOrder true, every line held in DataReturnLines is returned, so GerOrderLines
            // must have run first; otherwise only the given log is returned. Items are added one
            // after another, and a failed item shows a toast without stopping the loop.
            if (isOrder)
            {
                foreach (var item in DataReturnLines)
                {
                    await AddItemToBasket(selectedbasket, item);
                }
            }
            else
            {
                await AddItemToBasket(selectedbasket, transationLogs);
            }

            // Both flags are cleared and the app-state message is sent even if some items failed
            // to be added.
            returnLinesRecipt = false;
            returnRecipt = false;
            await AppState.SendMessage("Item Added to Basket");
        }

        private async Task AddItemToBasket(Baskets selectedbasket, TransationLogs item)
        {
            // Each returned item becomes a basket item marked as a return with its amount negated;
            // for example, an Amount of 120 gives a Price of -120.
            var basketItems = new BasketItems()
            {
                BasketId = selectedbasket.Id,
                InventoryItem = item.ItemNumber,
                IsReturnItem = true,
                Price = item.Amount * -1,
            };
            var result = await BasketItemClient.CreateBasketItem(basketItems);
            if (!result.Success)
            {
                ToastService.ShowError("Item " + item.ItemNumber + " has not added to basket");
            }
        }
    }
}

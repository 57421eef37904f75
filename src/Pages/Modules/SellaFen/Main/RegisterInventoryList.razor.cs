/*
 * Shows the sellable inventory in a grid and adds items to the basket chosen earlier, either by a
 * buy button on each row or, in scanner mode, from text arriving in the grid's search box. Scanner
 * mode is a flag mirrored in local storage under "AutoEnter". It is read on initialisation,
 * toggled by the button above the grid, and decides whether SearchItem acts on search text. Both
 * routes end in AddItemToBasket, which confirms the stored basket with the basket client, checks
 * stock for goods, then creates the basket item and reports the result through AppState and a
 * toast.
 */
using Blazored.LocalStorage;
using Blazored.Toast.Services;
using DevExpress.Blazor;
using DevExpress.Utils.Extensions;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using LorraDex.BlazorPlate.Consumers.SellaFen.BasketItem;
using LorraDex.BlazorPlate.Models;
using LorraDex.BlazorPlate.Models.SellaFen;
using LorraDex.BlazorPlate.Models.InventoryModule;
using LorraDex.BlazorPlate.Pages.Modules.Shared;
using LorraDex.BlazorPlate.Providers;
using LorraDex.BlazorPlate.Extensions;
using DevExpress.Drawing;
using LorraDex.BlazorPlate.Services;
using LorraDex.BlazorPlate.Consumers.SellaFen.Basket;
using LorraDex.BlazorPlate.Helpers;
using LorraDex.BlazorPlate.Consumers.General.Inventories.OnHand;
using LorraDex.BlazorPlate.Consumers.General.Inventories;

namespace LorraDex.BlazorPlate.Pages.Modules.SellaFen.Main
{
    [Layout(typeof(SellaFenLayout))]
    public class RegisterInventoryList:ComponentBase
    {
        [Inject] private ILocalStorageService LocalStorageService { get; set; }
        [Inject] private IBasketItemClient BasketItemClient { get; set; }
        [Inject] private IToastService ToastService { get; set; }
        [Inject] private AppState AppState { get; set; }
        [Inject] private IServiceProvider ServiceProvider { get; set; }
        [Inject] private IInventoryClient InventoryClient { get; set; }
        [Inject] private LoadingService LoadingService { get; set; }
        [Inject] private IBasketClient BasketClient { get; set; }
        [Inject] private IJSRuntime JSRuntime { get; set; }
        [Inject] private IOnHandClient OnHandClient { get; set; }
        private Object Data { get; set; }
        /// <summary>
        /// Mirrors the "AutoEnter" local-storage value. It picks which toggle button is drawn and
        /// gates SearchItem, so while it is false the search box only filters the grid.
        /// </summary>
        private bool scannerActive = false;

        protected override async Task OnInitializedAsync()
        {
            try
            {
                scannerActive = await LocalStorageService.GetItemAsync<bool>("AutoEnter");

                if (scannerActive)
                {
                    // Asks the JS function focusElementByClass to focus the element with the
                    // DevExpress text-edit input class, so scanner keystrokes land in that box
                    // without a click.
                    await JSRuntime.InvokeVoidAsync("focusElementByClass", "dxbl-text-edit-input");
                }

                // The grid reads its rows from this source, loaded from the
                // "KompasInventory/GetInventoryQueryable" path.
                Data = new DevExpressCustomDataSource<Inventory>(ServiceProvider).Load("KompasInventory/GetInventoryQueryable");
            }
            catch (Exception)
            {

                throw;
            }
            
            
        }

        /// <summary>
        /// Runs on every search-text change but acts only in scanner mode with non-empty text. The
        /// whole text is taken as one item number, so a scan of 12345 looks up item 12345 and, if
        /// found, adds it to the basket.
        /// </summary>
        private async Task SearchItem(string searchItem)
        {
            if (!String.IsNullOrEmpty(searchItem) && scannerActive)
            {
                // The loading flag is cleared in finally, so a lookup or add that throws still
                // ends the loading state.
                LoadingService.IsLoading = true;
                try
                {
                    ResponseModel<Inventory> inventoryResponse = await InventoryClient.GetInventoryByItem(searchItem);
                    // An unsuccessful lookup is dropped without a message, so text that names no
                    // item simply filters the grid.
                    if (inventoryResponse.Success)
                    {                 
                        await AddItemToBasket(inventoryResponse.Data);
                    }
                }
                finally
                {
                    LoadingService.IsLoading = false;
                }
            }

            
        }



        /// <summary>
        /// Shared by the scanner path and the row buy button. Each early return leaves the basket
        /// unchanged and shows an error toast.
        /// </summary>
        private async Task AddItemToBasket( Inventory inventory)
        {

            // The chosen basket is read from local storage. Without one nothing can be added.
            Models.SellaFen.Baskets? selectedbasket = await LocalStorageService.GetItemAsync<Models.SellaFen.Baskets?>("selectedBasket");
            if (selectedbasket == null)
            {
                ToastService.ShowError("Vælg kasse");
                return;
            }
            //check if the basket is still active
            var response = await BasketClient.GetBasketsById(selectedbasket.Id);
            if (!response.Success)
            {
                ToastService.ShowError("Vælg kasse");
                // The stored selection is cleared once the basket lookup fails. The next add then
                // stops at the missing-basket check until a basket is chosen again.
                await LocalStorageService.RemoveItemAsync("selectedBasket");
                return;
            }

            // Only items with the Goods status are checked for stock. Items with any other status
            // skip the check and go straight to the basket.
            if (inventory.Status == (int)InventoryStatusEnum.Goods)
            {
                // The item number is percent-encoded before it goes to the on-hand client, so an
                // item such as A/B is sent as A%2FB.
                var eInventoryItem  = Uri.EscapeDataString(inventory.Item);
                ResponseModel<object> res = await OnHandClient.IsItemAvaible(eInventoryItem);
                if (res.Success)
                {
                    // Data arrives untyped, so its text is parsed by Convert.ToBoolean. That
                    // accepts True or False in any letter case and throws FormatException for any
                    // other text.
                    bool isAvaible = Convert.ToBoolean(res.Data.ToString());
                    if (isAvaible == false)
                    {
                        ToastService.ShowError("Varen er ikke på lager " + inventory.Item);
                        return;
                    }
                }
                else
                {
                    ToastService.ShowError(res.Message);
                    return;
                }
               
            }



            // Only the basket id and item number are set; all other fields keep their defaults.
            var basketItem = new BasketItems();
            basketItem.BasketId = selectedbasket.Id;
            basketItem.InventoryItem = inventory.Item;                    
            ResponseModel<BasketItems> basketResult = await BasketItemClient.CreateBasketItem(basketItem);
            // On success the message goes to AppState first and then to a toast. On failure only a
            // toast shows, carrying the client's message.
            if (basketResult.Success)
            {
                await AppState.SendMessage("Vare tilføjet");
                ToastService.ShowSuccess("Vare tilføjet");
            }
            else
            {
                ToastService.ShowError(basketResult.Message);
            }
            
        }


        /// <summary>
        /// Stores the new mode in local storage so it survives a reload, and refocuses the text box
        /// when turning the mode on. StateHasChanged then redraws the page so the other toggle
        /// button appears.
        /// </summary>
        private async Task ScannerChange(bool isScannerActive)
        {          
            
            scannerActive = isScannerActive;             
            await LocalStorageService.SetItemAsync("AutoEnter", scannerActive);

            if (scannerActive)
            {
                await JSRuntime.InvokeVoidAsync("focusElementByClass", "dxbl-text-edit-input");
            }
            StateHasChanged();
        }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "d-flex flex-row py-2");
            // The two branches use separate sequence ranges, 2 to 7 and 8 to 13. Toggling
            // therefore makes Blazor replace one button component with the other instead of
            // updating it in place.
            if (scannerActive)
            {
                builder.OpenComponent<DxButton>(2);
                builder.AddAttribute(3, "RenderStyleMode", ButtonRenderStyleMode.Outline);
                builder.AddAttribute(4, "RenderStyle", ButtonRenderStyle.Success);
                // The Success-styled button shows that scanner mode is on, and a click turns it
                // off. The Warning-styled one below turns it on.
                builder.AddAttribute(5, "Click", EventCallback.Factory.Create<MouseEventArgs>(this, () => ScannerChange(false)));
                builder.AddAttribute(6, "ChildContent", (RenderFragment)(icon =>
                {
                    icon.AddMarkupContent(7, "<img src=\"/images/SellaFen/BarcodeScannerActive.png\" width=\"30\">");
                }));
                builder.CloseComponent();
            }
            else
            {
                builder.OpenComponent<DxButton>(8);
                builder.AddAttribute(9, "RenderStyleMode", ButtonRenderStyleMode.Outline);
                builder.AddAttribute(10, "RenderStyle", ButtonRenderStyle.Warning);
                builder.AddAttribute(11, "Click", EventCallback.Factory.Create<MouseEventArgs>(this, () => ScannerChange(true)));
                builder.AddAttribute(12, "ChildContent", (RenderFragment)(icon =>
                {
                    icon.AddMarkupContent(13, "<img src=\"/images/SellaFen/BarcodeScanner.png\" width=\"30\">");
                }));
                builder.CloseComponent();
            }
            builder.CloseElement();

            // Collapses the second-to-last <col> to zero width: the grid ends its colgroup with an
            // empty col, so that is the last column, ItemEan, beside the buy button column. It
            // stays in the grid so search still matches barcodes.
            builder.AddMarkupContent(14, "<style>\r\n    .hideCol col:nth-last-child(2) {\r\n        width: 0px !important;\r\n    }\r\n</style>");

            builder.OpenComponent<DxGrid>(15);
            builder.AddAttribute(16, "Data", Data);
            builder.AddAttribute(17, "AllowSort", true);
            builder.AddAttribute(18, "PageSize", 10);
            builder.AddAttribute(19, "ShowSearchBox", true);
            builder.AddAttribute(20, "SearchTextParseMode", GridSearchTextParseMode.GroupWordsByOr);
            builder.AddAttribute(21, "PagerVisible", true);
            // Every change of the search box text goes to SearchItem, which is how scanned codes
            // reach the basket.
            builder.AddAttribute(22, "SearchTextChanged", EventCallback.Factory.Create<string>(this, (string text) => SearchItem(text)));
            // This class links the grid to the style rule above, which collapses the ItemEan
            // column.
            builder.AddAttribute(23, "CssClass", "hideCol");
            builder.AddAttribute(24, "Columns", (RenderFragment)(columns =>
            {
                columns.OpenComponent<DxGridDataColumn>(30);
                columns.AddAttribute(31, "FieldName", "Item");
                columns.AddAttribute(32, "Caption", "Varenr.");
                columns.AddAttribute(33, "Width", "150px");
                columns.CloseComponent();

                columns.OpenComponent<DxGridDataColumn>(34);
                columns.AddAttribute(35, "FieldName", "Description");
                columns.AddAttribute(36, "Caption", "Beskrivelse");
                columns.CloseComponent();

                columns.OpenComponent<DxGridDataColumn>(37);
                columns.AddAttribute(38, "FieldName", "SalesPrice");
                columns.AddAttribute(39, "Caption", "Pris");
                columns.AddAttribute(40, "Width", "150px");
                columns.AddAttribute(41, "DisplayFormat", "N2");
                columns.AddAttribute(42, "TextAlignment", GridTextAlignment.Left);
                columns.AddAttribute(43, "CellDisplayTemplate", (RenderFragment<GridDataColumnCellDisplayTemplateContext>)(context => cell =>
                {
                    // Only the displayed text changes: SalesPrice is multiplied by
                    // GlobalVariable.ItemTaxPercantage before N2 formatting. With a factor of
                    // 1.25, a stored 100 shows as 125 to two decimals, while sorting still uses
                    // the stored SalesPrice.
                    double priceWithTax = ((Inventory)context.DataItem).SalesPrice * GlobalVariable.ItemTaxPercantage;
                    cell.OpenElement(44, "span");
                    cell.AddContent(45, priceWithTax.ToString("N2"));
                    cell.CloseElement();
                }));
                columns.CloseComponent();

                columns.OpenComponent<DxGridDataColumn>(46);
                columns.AddAttribute(47, "Width", "40");
                columns.AddAttribute(48, "CellDisplayTemplate", (RenderFragment<GridDataColumnCellDisplayTemplateContext>)(context => cell =>
                {
                    cell.OpenElement(49, "div");
                    cell.AddAttribute(50, "class", "p-2");
                    cell.OpenElement(51, "button");
                    // The handler captures this row's Inventory, so a click runs the same basket
                    // checks as a scan, for exactly that item.
                    cell.AddAttribute(52, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => AddItemToBasket((Inventory)context.DataItem)));
                    cell.AddMarkupContent(53, "<img src=\"/images/SellaFen/BuyIcon.png\" width=\"25\">");
                    cell.CloseElement();
                    cell.CloseElement();
                }));
                columns.CloseComponent();

                columns.OpenComponent<DxGridDataColumn>(54);
                columns.AddAttribute(55, "FieldName", "ItemEan");
                columns.CloseComponent();
            }));
            builder.CloseComponent();
        }

    }
}

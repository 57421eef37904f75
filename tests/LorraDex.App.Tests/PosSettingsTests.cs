/*
 * Renders the point-of-sale settings, returns and transaction pages with bUnit for a fresh tenant
 * per test, then checks what they saved through the same clients the pages call. Small helpers
 * find form editors by their label caption, pick from combos, find grid rows by a cell's text and
 * press buttons while awaiting their handlers. Sell makes a paid cash receipt directly through the
 * clients: it creates a register, puts the given items on a basket and posts the order, so the
 * return and log tests start from a sold receipt. TimesOut makes requests to one path throw a
 * timeout, so a test can see how a page recovers.
 */
using AngleSharp.Dom;
using Blazored.LocalStorage;
using LorraDex.BlazorPlate.Consumers.CustomerModule;
using LorraDex.BlazorPlate.Consumers.General.Inventories;
using LorraDex.BlazorPlate.Consumers.General.Settings;
using LorraDex.BlazorPlate.Consumers.OrderModule.Order;
using LorraDex.BlazorPlate.Consumers.SellaFen.Basket;
using LorraDex.BlazorPlate.Consumers.SellaFen.BasketItem;
using LorraDex.BlazorPlate.Consumers.SellaFen.Discounts;
using LorraDex.BlazorPlate.Consumers.SellaFen.Register;
using LorraDex.BlazorPlate.Consumers.SellaFen.TransactionLog;
using LorraDex.BlazorPlate.Contracts.Services;
using LorraDex.BlazorPlate.Enums;
using LorraDex.BlazorPlate.Helpers;
using LorraDex.BlazorPlate.Models;
using LorraDex.BlazorPlate.Models.General;
using LorraDex.BlazorPlate.Models.OrderModule;
using LorraDex.BlazorPlate.Models.SellaFen;
using LorraDex.BlazorPlate.Pages.Modules.SellaFen.Components.Settings;
using LorraDex.BlazorPlate.Pages.Modules.SellaFen.Main;
using LorraDex.BlazorPlate.Services;
using Microsoft.AspNetCore.Components;
using Microsoft.Extensions.DependencyInjection;

namespace LorraDex.App.Tests;

/// <summary>The POS settings, the receipts to return and the transaction log, rendered against the API stand-in.</summary>
[Collection("api")]
public class PosSettingsTests(ApiFixture api)
{
    /// <summary>
    /// Resolves the client from the context's services each time it is called.
    /// </summary>
    private static T Client<T>(BunitContext shop) => shop.Services.GetRequiredService<T>();

    /// <summary>The editor in the form item with this caption.</summary>
    private static IElement Field<T>(IRenderedComponent<T> page, string caption) where T : IComponent =>
        page.FindAll(".dxstub-form-item").First(item => item.QuerySelector("label")?.TextContent == caption).QuerySelector("input");

    /// <summary>
    /// Change raises the editor's change event with the value, as typing into the field and leaving
    /// it would.
    /// </summary>
    private static Task Type<T>(IRenderedComponent<T> page, string caption, string value) where T : IComponent =>
        page.Change(() => Field(page, caption), value);

    private static async Task Choose<T>(IRenderedComponent<T> page, string caption, string text) where T : IComponent
    {
        // The toggle is searched from the editor's parent, so the combo opened is the one under
        // that caption; the row is then matched on its first cell.
        await page.Click(() => Field(page, caption).ParentElement.QuerySelector(".dxstub-combo-toggle"));
        await page.Click(() => page.FindAll(".dxstub-combo-list tr").First(row => row.QuerySelector("td").TextContent.Trim() == text));
    }

    /// <summary>The grid row with a cell of this text.</summary>
    private static IElement Row<T>(IRenderedComponent<T> page, string cell) where T : IComponent =>
        page.FindAll("tbody tr").Single(row => row.QuerySelectorAll("td").Any(td => td.TextContent.Trim() == cell));

    /// <summary>Presses the button with this text within the element, and waits until its handler is done.</summary>
    private static Task Press<T>(IRenderedComponent<T> page, Func<IElement> within, string text) where T : IComponent =>
        page.ClickAndAwait(() => within().QuerySelectorAll("button").First(button => button.TextContent.Trim() == text));

    /// <summary>
    /// Creates a new register on each call, and each test calls Sell only once per tenant. The
    /// returned order's OrderNo is the receipt number the other pages list.
    /// </summary>
    private static async Task<Orders> Sell(BunitContext shop, Baskets basket, params string[] items)
    {
        var register = (await Client<IRegisterClient>(shop).CreateRegister(new Registers { Number = 1, Name = "Kasse 1" })).Data;
        foreach (var item in items)
            await Client<IBasketItemClient>(shop).CreateBasketItem(new BasketItems { BasketId = basket.Id, InventoryItem = item });
        // Cash is used both as the POS order type and as the payment type, and BindOrderModel
        // builds the order fields for that type.
        return (await Client<IOrderClient>(shop).PosCreateOrder(new CreateOrderModel
        {
            BasketId = basket.Id, PosOrderType = (int)OrderType.Cash, Orders = PosCommonLogic.BindOrderModel((int)OrderType.Cash),
            IsInvoice = true, PaymentType = (int)PaymentType.Cash, RegisterId = register.Id,
        })).Data;
    }

    [Fact]
    public async Task A_register_with_a_Bambora_terminal_is_created_edited_and_deleted()
    {
        // Without the items the register list starts empty, so Single later finds exactly the
        // register created here.
        using var shop = api.NewContext();
        await api.SignUpTenant(shop);
        var page = shop.Render<RegisterList>();

        // The page's first button opens the create form.
        await page.Click(() => page.Find("button"));
        await Type(page, "Beskrivelse:", "Kasse ved døren");
        await Type(page, "Kasse nr.:", "7");
        await Choose(page, "Terminal integration:", "Bambora");
        await Type(page, "IPAddress:", "127.0.0.1");
        await Type(page, "IntegrationKey:", "nøgle");
        await page.Submit();
        await page.WaitForAssertionAsync(() => Assert.Contains("Bambora", Row(page, "Kasse ved døren").TextContent));
        var created = Assert.Single((await shop.Call((IRegisterClient registers) => registers.GetRegisters())).Data);
        Assert.Equal(((int)POSTerminalEnum.Bambora, 7ul, "127.0.0.1", "nøgle"), (created.POSTerminal, created.Number, created.IPAddress, created.IntegrationKey));

        // Rediger opens the same form, filled from the row, and Submit saves the changed
        // description.
        await Press(page, () => Row(page, "Kasse ved døren"), "Rediger");
        await Type(page, "Beskrivelse:", "Kasse 2");
        await page.Submit();
        await page.WaitForAssertionAsync(() => Row(page, "Kasse 2"));
        Assert.Equal("Kasse 2", (await shop.Call((IRegisterClient registers) => registers.GetRegistersById(created.Id))).Data.Name);

        await Press(page, () => Row(page, "Kasse 2"), "Slet");
        // Deleting asks for confirmation in a popup, and OK in its footer confirms.
        await Press(page, () => page.Find(".dxstub-popup-footer"), "OK");
        await page.WaitForAssertionAsync(() => Assert.Contains("Ingen data", page.Find("tbody").TextContent));
        Assert.Empty((await shop.Call((IRegisterClient registers) => registers.GetRegisters())).Data);
    }

    [Fact]
    public async Task A_basket_and_a_discount_are_created()
    {
        using var shop = api.NewContext();
        await api.SignUpTenant(shop);
        var baskets = shop.Render<BasketsList>();
        await baskets.Click(() => baskets.Find("button"));
        await Type(baskets, "Navn:", "Bon 3");
        await Type(baskets, "Nummer:", "3");
        await baskets.Submit();
        await baskets.WaitForAssertionAsync(() => Row(baskets, "Bon 3"));

        var discounts = shop.Render<DiscountsList>();
        await discounts.Click(() => discounts.Find("button"));
        await Type(discounts, "Beskrivelse:", "Personale");
        await Type(discounts, "Rabat %:", "15");
        await discounts.Submit();
        await discounts.WaitForAssertionAsync(() => Row(discounts, "Personale"));

        var basket = Assert.Single((await shop.Call((IBasketClient client) => client.GetBaskets())).Data);
        // The number typed as "3" is saved as 3.
        Assert.Equal(3ul, basket.Number);
        Assert.Equal(15, Assert.Single((await shop.Call((IDiscountClient client) => client.GetDiscounts())).Data).Percentage);
    }

    [Fact]
    public async Task The_terminal_form_keeps_its_fields_apart_and_edits_the_chosen_terminal()
    {
        using var shop = api.NewContext();
        // No tenant is signed up, yet the grid already holds term1. Its edit form must show each
        // of term1's values in its own field.
        var page = shop.Render<TerminalList>();
        string[] captions = ["Terminal navn:", "Terminal IP", "Terminal id", "Terminal kode"];

        await Press(page, () => Row(page, "term1"), "Rediger");
        Assert.Equal(["Test", "127.0.0.1", "term1", "testpassword"], captions.Select(caption => Field(page, caption).GetAttribute("value")));
        // The popup is closed first, so the create form opens fresh rather than on term1.
        await page.Click(() => page.Find(".dxstub-popup-close"));

        await page.Click("Opret");
        await Type(page, "Terminal navn:", "Kasse 2");
        await Choose(page, "Terminal integration:", "Bambora");
        // After a name and an integration are chosen, the other three fields are still empty, so
        // nothing from term1 carried over.
        Assert.Equal(["Kasse 2", null, null, null], captions.Select(caption => Field(page, caption).GetAttribute("value")));
        Assert.Equal("Bambora", Field(page, "Terminal integration:").GetAttribute("value"));
    }

    [Fact]
    public async Task The_standard_customer_and_the_prepayment_item_are_saved_twice_in_one_visit()
    {
        using var shop = api.NewContext();
        await api.SignUpTenant(shop, kompas: true);
        await Client<ICustomerClient>(shop).TransferKompasCustomers();
        await Client<IInventoryClient>(shop).TransferKompasInventory();
        var customers = (await Client<ICustomerClient>(shop).GetCustomerDropDownList()).Data;
        var items = (await Client<IInventoryClient>(shop).GetInventoryDropDownModel()).Data;
        var page = shop.Render<DefaultCustomer>();
        // Two combos with a placeholder starting with "Vælg" show that both drop-down lists have
        // loaded.
        await page.WaitForAssertionAsync(() => Assert.Equal(2, page.FindAll(".dxstub-combo input[placeholder^=Vælg]").Count));

        // The second save of each must update the setting the first one created.
        for (var i = 0; i < 2; i++)
        {
            await Choose(page, "Standard kunde:", customers[i].CustomerWithName);
            // Each Gem button sits in the form item after its combo: index 1 for the customer and
            // 3 for the item.
            await Press(page, () => page.FindAll(".dxstub-form-item")[1], "Gem");
            await Choose(page, "Forudbetalings Vare:", items[i].Description);
            await Press(page, () => page.FindAll(".dxstub-form-item")[3], "Gem");
        }

        // Reads the setting stored under module "POS" and the given sub-module name, spelled as
        // the page stores it.
        Task<ResponseModel<Setting>> Stored(string subModule) => shop.Call((ISettingClient settings) => settings.GetSettingByModuleAndSubModule("POS", subModule));
        // Only the second choice is read back, so the second save changed what the first one
        // stored.
        Assert.Equal(items[1].Item, (await Stored("PrePaymentItem")).Data.Text1);
        Assert.Equal(customers[1].Customer, (await Stored("StanderCustomer")).Data.Text1);
    }

    /// <summary>Lets the requests to this path time out, as the client reports it.</summary>
    private sealed class TimesOut(string path) : DelegatingHandler
    {
        /// <summary>
        /// Throwing TaskCanceledException is how HttpClient reports a timeout. Requests to any
        /// other path go on to the inner handler.
        /// </summary>
        protected override Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellation) =>
            request.RequestUri.AbsolutePath.EndsWith(path) ? throw new TaskCanceledException("The request timed out.") : base.SendAsync(request, cancellation);
    }

    [Fact]
    public async Task The_standard_customer_page_stops_loading_when_its_customer_list_times_out()
    {
        using var shop = api.NewContext();
        // The handler is added to the client named "DefaultClient", so only the customer drop-down
        // request fails.
        shop.Services.AddHttpClient("DefaultClient").AddHttpMessageHandler(() => new TimesOut("Customer/GetCustomerListForDropDown"));
        await api.SignUpTenant(shop, kompas: true);
        var page = shop.Render<DefaultCustomer>();

        // Both combos still render their placeholders, and after the failed request the loading
        // flag is off again.
        await page.WaitForAssertionAsync(() => Assert.Equal(["Vælg kunde", "Vælg Item"], page.FindAll(".dxstub-combo input").Select(input => input.GetAttribute("placeholder"))));
        Assert.False(Client<LoadingService>(shop).IsLoading);
    }

    [Fact]
    public async Task A_sold_receipt_is_returned_line_by_line_into_the_basket_with_negative_prices()
    {
        using var shop = api.NewContext();
        await api.SignUpTenant(shop, kompas: true);
        await Client<IInventoryClient>(shop).TransferKompasInventory();
        var basket = (await Client<IBasketClient>(shop).CreateBasket(new Baskets { Number = 1, Name = "Bon 1" })).Data;
        var order = await Sell(shop, basket, "1001", "1002");
        // The sold lines are read from the transaction log by receipt number, so the test can
        // compare them with what gets returned.
        var sold = (await Client<ITransactionLogClient>(shop).GetTransationLogsItemByReceiptNumber(order.OrderNo)).Data;
        // ReturnList reads the basket from "selectedBasket" in local storage, and the returned
        // lines are put on that basket.
        await Client<ILocalStorageService>(shop).SetItemAsync("selectedBasket", basket);
        var page = shop.Render<ReturnList>();

        // Each pass waits for the receipt row, opens its receipt and returns one line, which it
        // finds by the line's name.
        foreach (var line in sold)
        {
            await page.WaitForAssertionAsync(() => Row(page, order.OrderNo));
            await Press(page, () => Row(page, order.OrderNo), "Vis Kvittering");
            await Press(page, () => Row(page, line.Name), "Returner");
        }

        var returned = (await shop.Call((IBasketItemClient lines) => lines.GetBasketItemsByBasketId(basket.Id))).Data;
        Assert.All(returned, line => Assert.True(line.IsReturnItem));
        // Each returned line keeps the sold item number and carries the sold amount with its sign
        // reversed, in the same order.
        Assert.Equal(sold.Select(line => (line.ItemNumber, -line.Amount)), returned.Select(line => (line.InventoryItem, line.Price)));
        Assert.All(returned, line => Assert.True(line.Price < 0));
    }

    [Fact]
    public async Task A_whole_receipt_whose_lines_are_not_found_returns_nothing_and_its_popup_closes()
    {
        using var shop = api.NewContext();
        await api.SignUpTenant(shop, kompas: true);
        await Client<IInventoryClient>(shop).TransferKompasInventory();
        var basket = (await Client<IBasketClient>(shop).CreateBasket(new Baskets { Number = 1, Name = "Bon 1" })).Data;
        var order = await Sell(shop, basket, "1001");
        await Client<ILocalStorageService>(shop).SetItemAsync("selectedBasket", basket);
        var page = shop.Render<ReturnList>();
        await page.WaitForAssertionAsync(() => Row(page, order.OrderNo));

        // Signed out meanwhile (in another tab), so the lookup of the receipt's lines fails.
        await shop.Call((IAuthenticationService authentication) => authentication.Logout());
        // Retur opens a popup for the whole receipt. Its Returner button then fails to look up the
        // lines, because the session was signed out.
        await Press(page, () => Row(page, order.OrderNo), "Retur");
        await Press(page, () => page.Find(".dxstub-popup"), "Returner");

        // The popup closes even though nothing was returned.
        await page.WaitForAssertionAsync(() => Assert.Empty(page.FindAll(".dxstub-popup")));
    }

    [Fact]
    public async Task The_transaction_grid_is_filtered_by_dates_and_reset()
    {
        using var shop = api.NewContext();
        await api.SignUpTenant(shop, kompas: true);
        await Client<IInventoryClient>(shop).TransferKompasInventory();
        await Sell(shop, (await Client<IBasketClient>(shop).CreateBasket(new Baskets { Number = 1, Name = "Bon 1" })).Data, "1001");
        var page = shop.Render<TransActions>();
        // The single sale shows as two body rows.
        await page.WaitForAssertionAsync(() => Assert.Equal(2, page.FindAll("tbody tr").Count));

        // Sets the range from three days ago to today plus lastDay and presses the given button.
        // With −1 the range ends yesterday, before today's sale, so the grid is empty; with 0 the
        // range includes today.
        async Task Filter(int lastDay, string button = "Filter")
        {
            await page.Change(() => page.FindAll("input[type=date]")[0], DateTime.Today.AddDays(-3).ToString("yyyy-MM-dd"));
            await page.Change(() => page.FindAll("input[type=date]")[1], DateTime.Today.AddDays(lastDay).ToString("yyyy-MM-dd"));
            await Press(page, () => page.Find(".dxstub-form-layout"), button);
        }

        await Filter(-1);
        await page.WaitForAssertionAsync(() => Assert.Contains("Ingen data", page.Find("tbody").TextContent));
        await Filter(0);
        await page.WaitForAssertionAsync(() => Assert.Equal(2, page.FindAll("tbody tr").Count));
        await Filter(-1);
        await page.WaitForAssertionAsync(() => Assert.Contains("Ingen data", page.Find("tbody").TextContent));
        // The reset brings both rows back even though the dates still end yesterday.
        await Filter(-1, "Nulstil filter");
        await page.WaitForAssertionAsync(() => Assert.Equal(2, page.FindAll("tbody tr").Count));
    }
}

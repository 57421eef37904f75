/*
 * Drives the point-of-sale pages through bUnit against the shared API fixture, with one signed-up
 * tenant per test. SignedUp builds a context that uses the app's authorization services. OpenShop
 * then adds items, a register, a basket and a discount through the clients, so the pages find that
 * data when they render. Till renders Index and picks the basket, SoldTill first puts two lines on
 * that basket, and GiveDiscount applies the discount through its popup. Tests then read the totals
 * from the h4 headings. Each test disposes its context with using, and the layout test puts back
 * the process cultures it changes.
 */
using System.Globalization;
using AngleSharp.Dom;
using Blazored.LocalStorage;
using LorraDex.BlazorPlate.Consumers.CustomerModule;
using LorraDex.BlazorPlate.Consumers.General.Inventories;
using LorraDex.BlazorPlate.Consumers.SellaFen.Basket;
using LorraDex.BlazorPlate.Consumers.SellaFen.BasketItem;
using LorraDex.BlazorPlate.Consumers.SellaFen.Discounts;
using LorraDex.BlazorPlate.Consumers.SellaFen.MainResgisters;
using LorraDex.BlazorPlate.Consumers.SellaFen.Register;
using LorraDex.BlazorPlate.Contracts.Consumers;
using LorraDex.BlazorPlate.Models.SellaFen;
using LorraDex.BlazorPlate.Pages.Modules.SellaFen.Cart;
using LorraDex.BlazorPlate.Pages.Modules.SellaFen.Main;
using LorraDex.BlazorPlate.Pages.Modules.Shared;
using Microsoft.AspNetCore.Components.Authorization;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.Extensions.DependencyInjection;
using Index = LorraDex.BlazorPlate.Pages.Modules.SellaFen.Index;

namespace LorraDex.App.Tests;

/// <summary>The till of a signed-up tenant with the Kompas items: register, basket, lines, discounts, closing.</summary>
[Collection("api")]
public class PosSaleFlowTests(ApiFixture api)
{
    /// <summary>
    /// Keeps the register and basket that OpenShop created next to the context, so tests can render
    /// pages and still use those entities' ids.
    /// </summary>
    private sealed record Shop(BunitContext Context, Registers Register, Baskets Basket);

    /// <summary>A signed-up tenant's context; its authorization is the app's own, not bUnit's placeholder.</summary>
    private async Task<BunitContext> SignedUp()
    {
        var context = api.NewContext();
        // In loose mode, JS interop calls the pages make return default values instead of failing.
        // The calls are still recorded, and the scan test checks them.
        context.JSInterop.Mode = JSRuntimeMode.Loose;
        // These registrations come after NewContext's own, and the service provider hands out the
        // last registration of a type, so these are the ones the pages resolve.
        context.Services.AddTransient<IAuthorizationService, DefaultAuthorizationService>();
        context.Services.AddTransient<IAuthorizationPolicyProvider, DefaultAuthorizationPolicyProvider>();
        await api.SignUpTenant(context, kompas: true);
        return context;
    }

    /// <summary>A tenant with the Kompas items, a register, a basket "Bon 1" and a discount "Personale" of 10 %.</summary>
    private async Task<Shop> OpenShop()
    {
        var context = await SignedUp();
        var services = context.Services;
        // The items must exist before any basket line names 1001 or 2001 and before the item list
        // renders its rows.
        await services.GetRequiredService<IInventoryClient>().TransferKompasInventory();
        // Data is the created entity with its server id. The basket's Id is used for the lines,
        // and the register's Id is used by the stop test.
        var register = (await services.GetRequiredService<IRegisterClient>().CreateRegister(new Registers { Number = 1, Name = "Kasse 1" })).Data;
        var basket = (await services.GetRequiredService<IBasketClient>().CreateBasket(new Baskets { Number = 1, Name = "Bon 1" })).Data;
        // 10 percent is the rate the discount totals are worked from; for example, 149.00 becomes
        // 134.10.
        await services.GetRequiredService<IDiscountClient>().CreateDiscount(new Discount { Name = "Personale", Percentage = 10 });
        return new Shop(context, register, basket);
    }

    /// <summary>
    /// First throws when no button's trimmed text matches exactly, so a missing button fails the
    /// test at the lookup.
    /// </summary>
    private static IElement Button<T>(IRenderedComponent<T> page, string text) where T : IComponent =>
        page.FindAll("button").First(b => b.TextContent.Trim() == text);

    /// <summary>
    /// Compares only the first cell of each body row, which holds the item number in the item list.
    /// </summary>
    private static IElement Row<T>(IRenderedComponent<T> page, string text) where T : IComponent =>
        page.FindAll("tbody tr").First(r => r.QuerySelector("td").TextContent.Trim() == text);

    private static async Task<IRenderedComponent<Index>> Till(Shop shop)
    {
        // Index starts with no basket chosen; clicking "Bon 1" selects the basket that OpenShop
        // created, so its lines and totals render.
        var till = shop.Context.Render<Index>();
        await till.Click(() => Button(till, "Bon 1"));
        return till;
    }

    /// <summary>
    /// Joins the text of every h4 with " | ", so one string holds the net amount, VAT and total in
    /// page order.
    /// </summary>
    private static string Totals(IRenderedComponent<Index> till) => string.Join(" | ", till.FindAll("h4").Select(h => h.TextContent.Trim()));

    /// <summary>The till with 1001 and 2001 on the basket: 149.00 and 500.00 with VAT.</summary>
    private static async Task<IRenderedComponent<Index>> SoldTill(Shop shop)
    {
        // The lines are created through the client before Till renders, so Index loads them when
        // the basket is selected.
        foreach (var item in new[] { "1001", "2001" })
            await shop.Context.Services.GetRequiredService<IBasketItemClient>().CreateBasketItem(new BasketItems { BasketId = shop.Basket.Id, InventoryItem = item });
        var till = await Till(shop);
        // 149.00 + 500.00 = 649.00. The number is formatted with N2 in the current culture, so the
        // check holds whatever culture the run uses.
        await till.WaitForAssertionAsync(() => Assert.Contains($"Total {649.0.ToString("N2")}", Totals(till)));
        return till;
    }

    private static async Task GiveDiscount(IRenderedComponent<Index> till, string total)
    {
        // The caller has already opened the discount popup, and its combo is taken as the last one
        // on the page.
        await till.Click(() => till.FindAll(".dxstub-combo-toggle").Last());
        // Single fails if "Personale" appears in no list row or in more than one.
        await till.Click(() => till.FindAll(".dxstub-combo-list tr").Single(r => r.TextContent.Contains("Personale")));
        await till.Click(() => Button(till, "Giv rabat"));
        // Waits both for the new total and for the "Rabat" popup to be gone, so the next click is
        // not made while the popup still shows.
        await till.WaitForAssertionAsync(() =>
        {
            Assert.Contains($"Total {total}", Totals(till));
            Assert.DoesNotContain(till.FindAll(".dxstub-popup-header"), header => header.TextContent.Trim() == "Rabat");
        });
    }

    [Fact]
    public async Task The_POS_layout_shows_its_menu_to_a_SellaFen_tenant_and_sends_a_tenant_without_it_home()
    {
        using var context = await SignedUp();
        var storage = context.Services.GetRequiredService<ILocalStorageService>();
        var navigation = context.Services.GetRequiredService<NavigationManager>();
        // Stored as the login page does.
        await storage.SetItemAsync("PurchaseModule", (await context.Services.GetRequiredService<IMyTenantClient>().GetPurchaseModules()).Data);
        // The layout renders at /sellafen, so a URI still ending there afterwards shows that it
        // did not send the user away.
        navigation.NavigateTo("/sellafen");
        // The layout sets the whole process to Danish; the other tests get their culture back.
        var (culture, uiCulture) = (CultureInfo.DefaultThreadCurrentCulture, CultureInfo.DefaultThreadCurrentUICulture);
        try
        {
            // CascadingAuthenticationState supplies the authentication state the layout reads. The
            // body paragraph lets the test see that the page content is rendered inside the
            // layout.
            var layout = context.Render<CascadingAuthenticationState>(p => p.AddChildContent<SellaFenLayout>(l => l.Add(x => x.Body, "<p>Kassen</p>")));
            // The header's toggle opens the menu beside the page.
            await layout.Click(() => layout.Find(".navbar-toggler"));
            await layout.WaitForAssertionAsync(() =>
            {
                Assert.Equal(["Kasse", "Start kasse", "Luk kasse", "Transaktioner", "Indstillinger"], layout.FindAll("nav li").Select(li => li.TextContent.Trim()));
                Assert.Contains("<p>Kassen</p>", layout.Markup);
            });
            Assert.EndsWith("/sellafen", navigation.Uri);

            // The stored modules are replaced with a list holding only 2. A fresh layout then
            // navigates to the base URI.
            await context.Call((ILocalStorageService storage) => storage.SetItemAsync("PurchaseModule", new List<int> { 2 }).AsTask());
            var other = context.Render<CascadingAuthenticationState>(p => p.AddChildContent<SellaFenLayout>());
            await other.WaitForAssertionAsync(() => Assert.Equal(navigation.BaseUri, navigation.Uri));
        }
        finally
        {
            (CultureInfo.DefaultThreadCurrentCulture, CultureInfo.DefaultThreadCurrentUICulture) = (culture, uiCulture);
        }
    }

    [Fact]
    public async Task Starting_a_register_opens_the_till_without_the_start_popup()
    {
        using var context = (await OpenShop()).Context;
        // No register has been started yet, so Index shows a popup with the not-started text.
        var closed = context.Render<Index>();
        await closed.WaitForAssertionAsync(() => Assert.Contains("Kassen er ikke startet endnu", closed.Find(".dxstub-popup").TextContent));

        var start = context.Render<RegisterStart>();
        // Picks the first register in the combo, which is the only one OpenShop made.
        await start.Click(() => start.Find(".dxstub-combo-toggle"));
        await start.Click(() => start.Find(".dxstub-combo-list tr"));
        // 500 is the opening cash, and it is read back at the end from MainRegister in local
        // storage.
        await start.Change(() => start.Find(".dxstub-spin-edit input"), "500");
        await start.Click(() => Button(start, "Start kasse"));

        await start.WaitForAssertionAsync(() => Assert.EndsWith("/sellafen", context.Services.GetRequiredService<NavigationManager>().Uri));
        // A new Index is rendered after the start. With a register now started, it shows the
        // totals heading and no popup.
        var open = context.Render<Index>();
        await open.WaitForAssertionAsync(() =>
        {
            Assert.NotNull(open.Find("h4"));
            Assert.Empty(open.FindAll(".dxstub-popup"));
        });
        Assert.Equal(500, (await context.Call((ILocalStorageService storage) => storage.GetItemAsync<MainRegister>("MainRegister").AsTask())).Amount);
    }

    [Fact]
    public async Task Items_added_by_click_and_by_scanned_number_show_in_the_totals_with_VAT()
    {
        var shop = await OpenShop();
        using var context = shop.Context;
        var till = await Till(shop);
        // The item list is rendered in the same context as the till, and a click in the list shows
        // up in the till's grid.
        var items = context.Render<RegisterInventoryList>();

        // 1003 has none on hand, so it is not added.
        await items.Click(() => Row(items, "1003").QuerySelector("button"));
        await items.Click(() => Row(items, "1001").QuerySelector("button"));
        await till.WaitForAssertionAsync(() => Assert.Contains("1001", till.Find(".gridlayout-left-side-bar .dxstub-grid").TextContent));
        // The button in .d-flex opens the number input, and changing that input to 2001 adds the
        // item as if it were scanned.
        await items.Click(() => items.Find(".d-flex button"));
        await items.Change(() => items.Find(".dxbl-text-edit-input"), "2001");

        // 119.20 and 400.00 net, with 25 % VAT 149.00 and 500.00.
        await till.WaitForAssertionAsync(() =>
        {
            // 119.20 + 400.00 = 519.20 net, 29.80 + 100.00 = 129.80 VAT, and 519.20 + 129.80 =
            // 649.00 in total.
            Assert.Equal($"Beløb ekskl. moms {519.2.ToString("N2")} | Moms {129.8.ToString("N2")} | Total {649.0.ToString("N2")}", Totals(till));
            Assert.DoesNotContain("1003", till.Find(".gridlayout-left-side-bar .dxstub-grid").TextContent);
            // Loose JS mode recorded the page's call to focusElementByClass.
            Assert.Contains("focusElementByClass", context.JSInterop.Invocations.Select(i => i.Identifier));
        });
    }

    [Fact]
    public async Task A_discount_on_a_line_then_on_the_receipt_lowers_the_total()
    {
        var shop = await OpenShop();
        using var context = shop.Context;
        var till = await SoldTill(shop);

        // 10 % off the first line: 149.00 becomes 134.10.
        await till.Click(() => Button(till, "Zoom"));
        await till.Click(() => Button(till, "Rabat"));
        // 149.00 less 10 % is 134.10, so the total is 649.00 − 14.90 = 634.10.
        await GiveDiscount(till, 634.1.ToString("N2"));
        await till.WaitForAssertionAsync(() => Assert.Matches(@"Rabat\s*10%", till.Find(".gridlayout-left-side-bar .dxstub-grid").TextContent));

        // The receipt's discount goes to the lines without one of their own: 500.00 becomes 450.00.
        await till.Click(() => Button(till, "Bon rabat"));
        // 500.00 less 10 % is 450.00, while the first line keeps its own discount: 634.10 − 50.00
        // = 584.10.
        await GiveDiscount(till, 584.1.ToString("N2"));
    }

    [Fact]
    public async Task Deleting_a_line_takes_it_off_the_receipt_and_the_total()
    {
        var shop = await OpenShop();
        using var context = shop.Context;
        var till = await SoldTill(shop);

        // First takes the first "Slet" button, which belongs to the first line, 1001.
        await till.Click(() => Button(till, "Slet"));

        await till.WaitForAssertionAsync(() =>
        {
            // 649.00 − 149.00 = 500.00.
            Assert.Contains($"Total {500.0.ToString("N2")}", Totals(till));
            Assert.DoesNotContain("1001", till.Find(".gridlayout-left-side-bar .dxstub-grid").TextContent);
        });
    }

    [Fact]
    public async Task Stopping_the_register_shows_the_expected_cash_and_the_day_report()
    {
        var shop = await OpenShop();
        using var context = shop.Context;
        var storage = context.Services.GetRequiredService<ILocalStorageService>();
        // The register is started through the client and stored under MainRegister, which
        // RegisterStop reads, so the start page is not needed here.
        var started = await context.Services.GetRequiredService<IMainRegisterClient>()
            .StartRegister(new MainRegister { RegisterId = shop.Register.Id, Amount = 500, StartDate = DateTime.Now });
        await storage.SetItemAsync("MainRegister", started.Data);

        var stop = context.Render<RegisterStop>();
        // The second spin edit shows the expected cash: the 500 opening amount, since nothing was
        // sold.
        await stop.WaitForAssertionAsync(() => Assert.Equal(500.0.ToString("n2"), stop.FindAll(".dxstub-spin-edit input")[1].GetAttribute("value")));
        // The first spin edit takes the counted cash, here 480, which is 20 below the expected
        // amount.
        await stop.Change(() => stop.FindAll(".dxstub-spin-edit input")[0], "480");
        await stop.Click(() => Button(stop, "Luk kassen"));

        await stop.WaitForAssertionAsync(() => Assert.Contains("Butik t", stop.Find(".dxstub-report-viewer").TextContent));
        // Closing the register removes MainRegister from storage and ends the register on the
        // server, so looking up the active register fails.
        Assert.False(await context.Call((ILocalStorageService storage) => storage.ContainKeyAsync("MainRegister").AsTask()));
        Assert.False((await context.Call((IMainRegisterClient registers) => registers.GetActiveRegister(new MainRegister { StartDate = DateTime.Now }))).Success);
    }

    [Fact]
    public async Task The_customer_grid_lists_the_transferred_customers()
    {
        using var context = await SignedUp();
        // The customers must be transferred before CustomerList renders, because its grid loads on
        // its first render.
        await context.Services.GetRequiredService<ICustomerClient>().TransferKompasCustomers();

        var customers = context.Render<CustomerList>();

        await customers.WaitForAssertionAsync(() => Assert.Contains("Hansen Tømrer ApS", customers.Find("tbody").TextContent));
    }

    [Fact]
    public async Task The_cart_puts_the_basket_choice_above_the_receipt_in_its_one_column()
    {
        using var context = (await OpenShop()).Context;

        var cart = context.Render<RegisterCart>();

        // With a single column, the basket choice is placed in row 1 and the receipt in row 2,
        // each spanning that one column.
        await cart.WaitForAssertionAsync(() => Assert.Equal(["grid-row:1;grid-column:1 / span 1", "grid-row:2;grid-column:1 / span 1"],
            cart.FindAll(".dxstub-grid-layout-item").Select(item => item.GetAttribute("style"))));
    }
}

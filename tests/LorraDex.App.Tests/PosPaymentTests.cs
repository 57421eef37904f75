/*
 * Runs the point-of-sale pay tabs end to end in bUnit. Each test opens a shop, renders a tab or
 * the whole register flow and clicks through a payment. It then checks the sale in the transaction
 * log, the emptied basket and what was printed, mailed or texted. OpenShop sets up the tenant, the
 * Kompas data, the register, the register start and the basket, in that order, and stores the
 * started register and the basket in local storage. Mail and SMS are caught by a logger provider
 * added once to the API host's logger factory.
 */
using AngleSharp.Dom;
using Blazored.LocalStorage;
using Blazored.Toast;
using LorraDex.Api;
using LorraDex.BlazorPlate.Consumers.CustomerModule;
using LorraDex.BlazorPlate.Consumers.General.Inventories;
using LorraDex.BlazorPlate.Consumers.General.Settings;
using LorraDex.BlazorPlate.Consumers.SellaFen.Basket;
using LorraDex.BlazorPlate.Consumers.SellaFen.BasketItem;
using LorraDex.BlazorPlate.Consumers.SellaFen.MainResgisters;
using LorraDex.BlazorPlate.Consumers.SellaFen.Register;
using LorraDex.BlazorPlate.Consumers.SellaFen.TransactionLog;
using LorraDex.BlazorPlate.Enums;
using LorraDex.BlazorPlate.Models.CustomerModule;
using LorraDex.BlazorPlate.Models.General;
using LorraDex.BlazorPlate.Models.SellaFen;
using LorraDex.BlazorPlate.Pages.Modules.SellaFen.Components.Payments;
using LorraDex.BlazorPlate.Pages.Modules.SellaFen.Cart;
using LorraDex.BlazorPlate.Pages.Modules.SellaFen.Main;
using LorraDex.BlazorPlate.Services;
using Microsoft.AspNetCore.Components;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;

namespace LorraDex.App.Tests;

/// <summary>
/// The pay tabs of a signed-up tenant with the Kompas items, a started register and the basket "Bon 1"
/// chosen, each completing a sale against the API stand-in.
/// </summary>
[Collection("api")]
public class PosPaymentTests(ApiFixture api)
{
    /// <summary>
    /// One opened shop: its context, register and basket, and the basket total with VAT. Get and
    /// Call are shortcuts into the context's services.
    /// </summary>
    private sealed record Shop(BunitContext Context, Registers Register, Baskets Basket, double Total)
    {
        public T Get<T>() => Context.Services.GetRequiredService<T>();

        public Task<TResult> Call<TService, TResult>(Func<TService, Task<TResult>> call) => Context.Call(call);
    }

    /// <summary>What the stand-in's SMS gateway and mail server write to the log.</summary>
    private sealed class Outbox : ILoggerProvider, ILogger
    {
        /// <summary>
        /// Log calls can come from the API host's threads, so every access takes the lock. Sent
        /// hands out a copy.
        /// </summary>
        private readonly List<string> sent = new();
        public string[] Sent { get { lock (sent) return sent.ToArray(); } }
        /// <summary>
        /// Only the two sending categories are captured. Every other category goes to a logger that
        /// drops its messages.
        /// </summary>
        public ILogger CreateLogger(string category) => category is "SMS gateway" or "Mail server" ? this : Microsoft.Extensions.Logging.Abstractions.NullLogger.Instance;
        public void Log<TState>(LogLevel level, EventId id, TState state, Exception error, Func<TState, Exception, string> format)
        {
            // Stores the formatted message, which tests match by its beginning, such as "Mail to
            // ..." or "SMS from ...".
            lock (sent) sent.Add(format(state, error));
        }
        public bool IsEnabled(LogLevel level) => true;
        public IDisposable BeginScope<TState>(TState state) => null;
        public void Dispose() { }
    }

    /// <summary>
    /// Static, so messages collect across all tests, and tests look for their own address or
    /// receipt number.
    /// </summary>
    private static readonly Outbox Mails = new();
    /// <summary>
    /// The logger factory the outbox was last added to.
    /// </summary>
    private static ILoggerFactory listened;

    /// <summary>A register started with the given terminal (Bambora at a set address, or manual) and manual MobilePay, and "Bon 1" holding the hammer and the screws.</summary>
    private async Task<Shop> OpenShop(POSTerminalEnum terminal)
    {
        var logs = api.Factory.Services.GetRequiredService<ILoggerFactory>();
        // The outbox is added only once per factory. Adding it again would capture every message
        // twice.
        if (logs != listened)
        {
            logs.AddProvider(Mails);
            listened = logs;
        }
        var context = api.NewContext();
        context.JSInterop.Mode = JSRuntimeMode.Loose;
        // The tenant is signed up with the Kompas data, which the transfers below need.
        await api.SignUpTenant(context, kompas: true);
        var services = context.Services;
        // Copies the Kompas inventory into the tenant, so items 1001 and 1002 exist.
        await services.GetRequiredService<IInventoryClient>().TransferKompasInventory();
        // The register uses the given terminal type, manual MobilePay and address 127.0.0.1.
        var register = (await services.GetRequiredService<IRegisterClient>().CreateRegister(new Registers
        {
            Number = 1, Name = "Kasse 1", POSTerminal = (int)terminal, POSMobilePay = (int)POSMobilePayEnum.Mannuly, IPAddress = "127.0.0.1",
        })).Data;
        // Opens the register with 500 in cash. The register-stop check later expects 500 plus the
        // sale.
        var started = await services.GetRequiredService<IMainRegisterClient>().StartRegister(new MainRegister { Amount = 500, RegisterId = register.Id, StartDate = DateTime.Now });
        var basket = (await services.GetRequiredService<IBasketClient>().CreateBasket(new Baskets { Number = 1, Name = "Bon 1" })).Data;
        var storage = services.GetRequiredService<ILocalStorageService>();
        // The started register and the chosen basket go into local storage under the keys the
        // pages read.
        await storage.SetItemAsync("MainRegister", started.Data);
        await storage.SetItemAsync("selectedBasket", basket);
        // The total starts at 0 because Fill needs the shop first. The with-expression then copies
        // in the real total.
        var shop = new Shop(context, register, basket, 0);
        return shop with { Total = await Fill(shop) };
    }

    /// <summary>Puts the hammer and the screws in the basket; gives its total with VAT.</summary>
    private static async Task<double> Fill(Shop shop)
    {
        // Adds one line for each item number, hammer 1001 and screws 1002.
        foreach (var item in new[] { "1001", "1002" })
            await shop.Call((IBasketItemClient lines) => lines.CreateBasketItem(new BasketItems { BasketId = shop.Basket.Id, InventoryItem = item }));
        // The total is the sum of SalePrice over every line now in the basket, so lines already
        // there are counted too.
        return (await Basket(shop)).Sum(line => line.SalePrice);
    }

    /// <summary>The items of the order lines in the report viewer.</summary>
    private static IEnumerable<string> Lines<T>(IRenderedComponent<T> page) where T : IComponent =>
        page.FindAll(".dxstub-popup .dxstub-report-viewer .dxstub-report-table tbody tr").Select(row => row.QuerySelector("td").TextContent);

    private static async Task<TransationLogs> Sale(Shop shop) =>
        (await shop.Call((ITransactionLogClient logs) => logs.GetTransationLogsByDate(DateTime.Now))).Data.Last(log => log.TransactionType == "Order");

    private static async Task<List<BasketItems>> Basket(Shop shop) => (await shop.Call((IBasketItemClient lines) => lines.GetBasketItemsByBasketId(shop.Basket.Id))).Data;

    /// <summary>Renders a pay tab once it has loaded: its basket total, or the given text, shows.</summary>
    private static async Task<IRenderedComponent<T>> PayTab<T>(Shop shop, Action<int> tabChange = null, string shown = null) where T : IComponent
    {
        // The tab is built in a render fragment so the TabChange callback can be set as an
        // attribute.
        var tab = shop.Context.Render<T>(builder =>
        {
            builder.OpenComponent<T>(0);
            // The callback has a throwaway receiver. Without a handler it does nothing; tests pass
            // one to record the tab index the component asks for.
            builder.AddAttribute(1, "TabChange", EventCallback.Factory.Create<int>(new object(), tabChange ?? (_ => { })));
            builder.CloseComponent();
        });
        // The tab counts as loaded once the total appears in "N2" format, or once the given text
        // appears for tabs that show no total at first.
        await tab.WaitForAssertionAsync(() => Assert.Contains(shown ?? shop.Total.ToString("N2"), tab.Markup));
        return tab;
    }

    [Fact]
    public async Task The_tabs_follow_the_register_and_a_mailed_receipt_returns_to_the_till()
    {
        var shop = await OpenShop(POSTerminalEnum.None);
        using var context = shop.Context;
        var flow = context.Render<RegisterMainFlow>();
        // The register flow offers the till and four payment tabs, in this order.
        await flow.WaitForAssertionAsync(() => Assert.Equal(["Kasse", "Kontant betaling", "Mobilpay betaling", "Faktura betaling", "Forudbetaling"],
            flow.FindAll(".dxstub-tab").Select(tab => tab.TextContent)));

        await flow.Click("Kontant betaling");
        await flow.WaitForAssertionAsync(() => Assert.Contains(shop.Total.ToString("N2"), flow.Markup));
        // 500 in cash covers the total.
        await flow.Change(() => flow.Find("#cashCurrnecyTextBox"), "500");
        await flow.Click("Send Mail");
        // The mail dialog's address field is the last input on the page.
        await flow.Change(() => flow.FindAll("input").Last(), "kunde@butik.dk");
        await flow.Click("Send");

        // After the receipt is mailed, the flow goes back to the till tab.
        await flow.WaitForAssertionAsync(() => Assert.Equal("Kasse", flow.Find(".dxstub-tab.dxstub-active").TextContent));
        // The mail was sent to the typed address with a PDF attached.
        Assert.Contains(Mails.Sent, mail => mail.StartsWith("Mail to kunde@butik.dk") && mail.Contains(".pdf ("));
    }

    [Fact]
    public async Task A_cash_sale_shows_the_change_prints_the_receipt_and_empties_the_basket()
    {
        var shop = await OpenShop(POSTerminalEnum.None);
        using var context = shop.Context;
        var cash = await PayTab<CashPay>(shop);
        // Print is offered only once a payment is made.
        Assert.DoesNotContain(cash.FindAll("button"), b => b.TextContent.Trim() == "Print");

        await cash.Change(() => cash.Find("#cashCurrnecyTextBox"), "500");
        // The change shown is 500 minus the total.
        await cash.WaitForAssertionAsync(() => Assert.Contains((500 - shop.Total).ToString("N2"), cash.Markup));
        await cash.Click("Print");

        // The printed receipt lists both basket items in order.
        await cash.WaitForAssertionAsync(() => Assert.Equal(["1001", "1002"], Lines(cash)));
        var sale = await Sale(shop);
        Assert.True(sale.IsCashPayment);
        // The sale's cash part equals the total, compared to two decimals.
        Assert.Equal(shop.Total, sale.CashAmount, 2);
        Assert.Empty(await Basket(shop));
        // The register's computed cash is the opening 500 and the sale.
        var stop = context.Render<RegisterStop>();
        // The second spin edit on the register-stop page shows the register's cash: the opening
        // 500 plus this sale, for example 500 + 150.00 = 650.00.
        await stop.WaitForAssertionAsync(() => Assert.Equal((500 + shop.Total).ToString("n2"), stop.FindAll(".dxstub-spin-edit input")[1].GetAttribute("value")));
    }

    [Fact]
    public async Task A_card_payment_the_terminal_declines_is_approved_when_retried()
    {
        var shop = await OpenShop(POSTerminalEnum.Bambora);
        using var context = shop.Context;
        // With no address set, the terminal payment is refused.
        shop.Register.IPAddress = "";
        await shop.Call((IRegisterClient registers) => registers.UpdateRegister(shop.Register));
        var card = await PayTab<CartPay>(shop);

        await card.Click("Send til terminal");
        await card.WaitForAssertionAsync(() => Assert.Contains("No Bambora terminal is set up", card.Find("p").TextContent));
        // A refused card payment leaves the basket as it was.
        Assert.NotEmpty(await Basket(shop));
        shop.Register.IPAddress = "127.0.0.1";
        await shop.Call((IRegisterClient registers) => registers.UpdateRegister(shop.Register));
        // The retry uses the register with its address restored.
        await card.Click("Prøv igen");

        await card.WaitForAssertionAsync(() =>
        {
            Assert.Contains("Betaling modtaget", card.Markup);
            // After approval the tab offers an SMS receipt.
            Assert.Contains(card.FindAll("button"), b => b.TextContent.Trim() == "Send SMS");
        });
        Assert.Equal(shop.Total, (await Sale(shop)).CardAmount, 2);
    }

    [Fact]
    public async Task A_MobilePay_payment_confirmed_by_hand_is_logged_as_MobilePay_and_listed_with_its_total()
    {
        var shop = await OpenShop(POSTerminalEnum.None);
        using var context = shop.Context;
        var mobilePay = await PayTab<MobilePay>(shop);

        await mobilePay.Click("Beløb modtaget på Mobilpay");

        await mobilePay.WaitForAssertionAsync(() => Assert.Contains("Betaling modtaget", mobilePay.Markup));
        var sale = await Sale(shop);
        Assert.True(sale.IsMobilePayPayment);
        Assert.Equal(shop.Total, sale.MobilePayAmount, 2);
        var receipts = context.Render<ReturnList>();
        // The receipt's row: its "Total Incl Moms" cell.
        await receipts.WaitForAssertionAsync(() => Assert.Equal(shop.Total, double.Parse(receipts.Find("tbody tr").QuerySelectorAll("td")[6].TextContent), 2));
    }

    [Fact]
    public async Task A_split_payment_takes_the_rest_of_the_cash_part_on_the_card_and_empties_the_cart()
    {
        var shop = await OpenShop(POSTerminalEnum.Bambora);
        using var context = shop.Context;
        var cart = context.Render<Reseipt>();
        // The cart shows the two basket lines before payment.
        await cart.WaitForAssertionAsync(() => Assert.Equal(2, cart.FindAll("tbody tr").Count));
        var split = await PayTab<SplitPay>(shop);

        // Cash above the total leaves no negative card part.
        await split.Change(() => split.FindAll(".dxstub-spin-edit input")[0], (shop.Total + 50).ToString());
        // With the cash part above the total, the card part shows zero in the current culture's
        // currency format, not a negative amount.
        await split.WaitForAssertionAsync(() => Assert.Equal(0.0.ToString("C"), split.FindAll(".dxstub-spin-edit input")[1].GetAttribute("value")));
        // 100 in cash leaves the rest of the total for the card.
        await split.Change(() => split.FindAll(".dxstub-spin-edit input")[0], "100");
        await split.Click("Send til terminal");

        await split.WaitForAssertionAsync(() => Assert.Contains("Betaling modtaget", split.Markup));
        var sale = await Sale(shop);
        Assert.Equal(100, sale.CashAmount, 2);
        // The card takes the total minus the 100 in cash.
        Assert.Equal(shop.Total - 100, sale.CardAmount, 2);
        Assert.Empty(await Basket(shop));
        // The open cart follows the emptied basket and shows its empty-table text.
        await cart.WaitForAssertionAsync(() => Assert.Contains("Ingen data", cart.Find("tbody").TextContent));
    }

    [Fact]
    public async Task An_invoice_to_a_chosen_customer_is_mailed_to_the_customer_as_a_PDF()
    {
        var shop = await OpenShop(POSTerminalEnum.None);
        using var context = shop.Context;
        // Copies the Kompas customers into the tenant, which is where the customer Hansen comes
        // from.
        await shop.Get<ICustomerClient>().TransferKompasCustomers();
        // -1 means the tab has not asked for a change. The callback overwrites it with the index
        // it asks for.
        var tab = -1;
        var invoice = await PayTab<InvoicePay>(shop, index => tab = index, "Vælg kunde");
        // Opens the customer combo box and picks Hansen's row from its list.
        await invoice.Click(() => invoice.Find(".dxstub-combo-toggle"));
        await invoice.Click(() => invoice.FindAll(".dxstub-combo-list tr").First(row => row.TextContent.Contains("Hansen")));
        // The chosen customer's email shows on the tab, and the invoice will be mailed there.
        await invoice.WaitForAssertionAsync(() => Assert.Contains("kontor@hansen-toemrer.dk", invoice.Markup));

        await invoice.Click("Faktura");
        await invoice.Click("Send Mail");

        // After the mail is sent, the tab asks to switch to tab 0, the till.
        await invoice.WaitForAssertionAsync(() => Assert.Equal(0, tab));
        var sale = await Sale(shop);
        Assert.True(sale.IsInvoiced);
        // The attachment is named after the sale's receipt number, as "Faktura_<receipt
        // number>.pdf".
        Assert.Contains(Mails.Sent, mail => mail.StartsWith("Mail to kontor@hansen-toemrer.dk") && mail.Contains($"Faktura_{sale.ReceiptNumber}.pdf ("));
    }

    [Fact]
    public async Task The_invoice_tabs_customer_search_finds_a_name_with_a_plus()
    {
        var shop = await OpenShop(POSTerminalEnum.None);
        using var context = shop.Context;
        var invoice = await PayTab<InvoicePay>(shop, shown: "Vælg kunde");
        // Made after the tab loaded its list, so only the search can bring it.
        await shop.Call((ICustomerClient customers) => customers.CreateCustomer(new Customers { Name = "Byg+Bo ApS", Email = "info@bygbo.dk" }));

        // The typed text with its plus goes to the customer search as it is.
        await invoice.Input(() => invoice.Find(".dxstub-combo input"), "Byg+Bo");

        await invoice.WaitForAssertionAsync(() => Assert.Contains(invoice.FindAll(".dxstub-combo-list tr"), row => row.TextContent.Contains("Byg+Bo ApS")));
    }

    [Fact]
    public async Task An_order_and_an_offer_are_printed_to_the_viewer()
    {
        var shop = await OpenShop(POSTerminalEnum.None);
        using var context = shop.Context;
        var invoice = await PayTab<InvoicePay>(shop, shown: "Vælg kunde");
        // The mail address is filled into the last input on the tab.
        await invoice.Change(() => invoice.FindAll("input").Last(), "kunde@butik.dk");

        // Each choice is paired with the order type its printed report must carry.
        foreach (var (choice, orderType) in new[] { ("Opret Ordre", OrderType.Order), ("Send Tilbud", OrderType.Offer) })
        {
            // Printing the order can empty the basket, so it is refilled before the offer.
            if ((await Basket(shop)).Count == 0)
                await Fill(shop);
            await invoice.Click(choice);
            await invoice.Click("Print");
            await invoice.WaitForAssertionAsync(() =>
            {
                // The viewer's text carries the order type as "OrderType" followed by its number.
                Assert.Contains($"OrderType{(int)orderType}", invoice.Find(".dxstub-report-viewer").TextContent);
                Assert.Equal(["1001", "1002"], Lines(invoice));
            });
        }
        // The last sale logged is the offer, printed second.
        Assert.True((await Sale(shop)).IsOffer);
    }

    [Fact]
    public async Task A_prepayment_paid_in_cash_is_invoiced_for_the_prepayment_item_and_refusals_free_the_till()
    {
        var shop = await OpenShop(POSTerminalEnum.None);
        using var context = shop.Context;
        // The toast host must be rendered, or the messages below would have nowhere to show.
        var toasts = context.Render<BlazoredToasts>();
        var prepayment = shop.Context.Render<PrePaymentInvoice>();
        await prepayment.WaitForAssertionAsync(() => Assert.Contains("Vælg kunde", prepayment.Markup));

        // Refused while no prepayment item is set: the till is not left busy.
        await prepayment.Change(() => prepayment.Find(".dxstub-spin-edit input"), "250");
        await prepayment.Click("Kontant");
        // Without the setting, the cash prepayment is refused with a toast.
        await toasts.WaitForAssertionAsync(() => Assert.Contains("Choose the prepayment item", toasts.Markup));
        // The loading flag is cleared after the refusal.
        await prepayment.WaitForAssertionAsync(() => Assert.False(shop.Get<LoadingService>().IsLoading));
        // The POS setting "PrePaymentItem" names item 1002 as the prepayment item.
        await shop.Call((ISettingClient settings) => settings.CreateSetting(new Setting { ModuleName = "POS", SubModuleName = "PrePaymentItem", Text1 = "1002" }));
        await prepayment.Click("Kontant");
        await prepayment.Click("Print");

        // The prepayment receipt lists only the prepayment item, not the basket lines.
        await prepayment.WaitForAssertionAsync(() => Assert.Equal(["1002"], Lines(prepayment)));
        var sale = await Sale(shop);
        Assert.True(sale.IsCashPayment);
        // The sale is logged as a cash payment of the typed 250.
        Assert.Equal(250, sale.CashAmount, 2);

        // A card payment the terminal refuses (none is set up) offers no print of the previous prepayment.
        await prepayment.Change(() => prepayment.Find(".dxstub-spin-edit input"), "100");
        // The last "Kort" button is the card payment. ClickAndAwait waits for its handler to
        // finish.
        await prepayment.ClickAndAwait(() => prepayment.FindAll("button").Last(b => b.TextContent.Trim() == "Kort"));
        await toasts.WaitForAssertionAsync(() => Assert.Contains("No Bambora terminal is set up", toasts.Markup));
        // After the refused card payment, no Print button is offered for the earlier prepayment.
        await prepayment.WaitForAssertionAsync(() => Assert.DoesNotContain(prepayment.FindAll("button"), b => b.TextContent.Trim() == "Print"));
    }

    [Fact]
    public async Task An_SMS_receipt_is_refused_without_the_SMS_setting_and_sent_with_it()
    {
        var shop = await OpenShop(POSTerminalEnum.None);
        using var context = shop.Context;
        var tab = -1;
        var toasts = context.Render<BlazoredToasts>();
        // The callback records which tab the MobilePay tab asks to switch to. It stays -1 until
        // the tab asks.
        var mobilePay = await PayTab<MobilePay>(shop, index => tab = index);
        await mobilePay.Click("Beløb modtaget på Mobilpay");
        await mobilePay.Click("Send SMS");
        await mobilePay.Change(() => mobilePay.FindAll("input").Last(), "12345678");

        await mobilePay.Click("Send");
        // Without the SMS setting, sending fails with an error toast.
        await toasts.WaitForAssertionAsync(() => Assert.Contains("noget gik galt ved afsendelse af SMS", toasts.Markup));
        // A failed send leaves the tab where it is.
        Assert.Equal(-1, tab);
        // The SMS setting UnitTel with Text3 "Butik", which appears as the sender in the sent
        // message.
        await shop.Call((ISettingClient settings) => settings.CreateSetting(new Setting { ModuleName = "SMSIntegrationS", SubModuleName = "UnitTel", Text3 = "Butik" }));
        await mobilePay.Click("Send SMS");
        // The number in its international form keeps its plus.
        await mobilePay.Change(() => mobilePay.FindAll("input").Last(), "+4512345678");
        await mobilePay.Click("Send");

        // A successful send asks to go back to tab 0.
        await mobilePay.WaitForAssertionAsync(() => Assert.Equal(0, tab));
        var receipt = (await Sale(shop)).ReceiptNumber;
        // The text goes from "Butik" to the number as typed, and it opens with "Kvittering" and
        // the sale's receipt number.
        Assert.Contains(Mails.Sent, sms => sms.StartsWith("SMS from Butik to +4512345678: Kvittering " + receipt));
    }
}

using LorraDex.BlazorPlate.Consumers.General.Inventories;
using LorraDex.BlazorPlate.Consumers.OrderModule.Order;
using LorraDex.BlazorPlate.Consumers.SellaFen.Bambora;
using LorraDex.BlazorPlate.Consumers.SellaFen.Basket;
using LorraDex.BlazorPlate.Consumers.SellaFen.BasketDiscount;
using LorraDex.BlazorPlate.Consumers.SellaFen.BasketItem;
using LorraDex.BlazorPlate.Consumers.SellaFen.Discounts;
using LorraDex.BlazorPlate.Consumers.SellaFen.MainResgisters;
using LorraDex.BlazorPlate.Consumers.SellaFen.Register;
using LorraDex.BlazorPlate.Consumers.SellaFen.TransactionLog;
using LorraDex.BlazorPlate.Enums;
using LorraDex.BlazorPlate.Helpers;
using LorraDex.BlazorPlate.Models.OrderModule;
using LorraDex.BlazorPlate.Models.SellaFen;
using LorraDex.BlazorPlate.Models.SellaFen.BamboraModel;
using Microsoft.Extensions.DependencyInjection;

namespace LorraDex.App.Tests;

/// <summary>The point of sale through the app's own clients against the API stand-in.</summary>
[Collection("api")]
public class PosApiTests(ApiFixture api)
{
    private static async Task<Registers> CreateRegister(BunitContext shop, int terminal) =>
        (await shop.Services.GetRequiredService<IRegisterClient>().CreateRegister(new Registers
        {
            Number = 1, Name = "Kasse 1", POSTerminal = terminal, IPAddress = "127.0.0.1", IntegrationKey = "nøgle",
        })).Data;

    [Fact]
    public async Task A_started_register_is_the_active_one_until_it_is_stopped()
    {
        using var shop = api.NewContext();
        await api.SignUpTenant(shop);
        var registers = shop.Services.GetRequiredService<IMainRegisterClient>();
        var register = await CreateRegister(shop, (int)POSTerminalEnum.Mannuly);
        Assert.False((await registers.GetActiveRegister(new MainRegister { StartDate = DateTime.Now })).Success);

        var started = await registers.StartRegister(new MainRegister { Amount = 500, RegisterId = register.Id, StartDate = DateTime.Now });
        var active = await registers.GetActiveRegister(new MainRegister { StartDate = DateTime.Now });
        Assert.True(active.Success);
        Assert.Equal(started.Data.Id, active.Data.Id);
        Assert.Equal(500, active.Data.Amount);

        active.Data.RemainingAmount = 500;
        Assert.True((await registers.StopRegister(active.Data)).Success);
        Assert.False((await registers.GetActiveRegister(new MainRegister { StartDate = DateTime.Now })).Success);
    }

    [Fact]
    public async Task A_basket_with_a_line_discount_becomes_an_order_logged_with_its_total_with_VAT()
    {
        using var shop = api.NewContext();
        await api.SignUpTenant(shop, kompas: true);
        var inventory = shop.Services.GetRequiredService<IInventoryClient>();
        var lines = shop.Services.GetRequiredService<IBasketItemClient>();
        await inventory.TransferKompasInventory();
        var register = await CreateRegister(shop, (int)POSTerminalEnum.Mannuly);
        var basket = (await shop.Services.GetRequiredService<IBasketClient>().CreateBasket(new Baskets { Number = 1, Name = "Bon 1" })).Data;
        var discount = (await shop.Services.GetRequiredService<IDiscountClient>().CreateDiscount(new Discount { Name = "Personale", Percentage = 10 })).Data;
        await lines.CreateBasketItem(new BasketItems { BasketId = basket.Id, InventoryItem = "1001" });
        var second = (await lines.CreateBasketItem(new BasketItems { BasketId = basket.Id, InventoryItem = "1002" })).Data;
        await shop.Services.GetRequiredService<IBasketDiscountClient>()
            .CreateBasketItemDiscount(new BasketDiscounts { BasketItemId = second.Id, DiscountId = discount.Id });
        var discounted = Assert.Single((await lines.GetBasketItemsByBasketId(basket.Id)).Data, line => line.IsDiscount);
        Assert.Equal(10, discounted.DiscountPercantage);

        var order = await shop.Services.GetRequiredService<IOrderClient>().PosCreateOrder(new CreateOrderModel
        {
            BasketId = basket.Id, PosOrderType = (int)OrderType.Cash, Orders = PosCommonLogic.BindOrderModel((int)OrderType.Cash),
            IsInvoice = true, PaymentType = (int)PaymentType.Cash, RegisterId = register.Id,
        });
        var logs = (await shop.Services.GetRequiredService<ITransactionLogClient>().GetTransationLogsByDate(DateTime.Now)).Data;
        var sale = Assert.Single(logs, log => log.TransactionType == "Order" && log.ReceiptNumber == order.Data.Voucher);
        var hammer = (await inventory.GetInventoryByItem("1001")).Data.SalesPrice * GlobalVariable.ItemTaxPercantage;
        var screws = (await inventory.GetInventoryByItem("1002")).Data.SalesPrice * GlobalVariable.ItemTaxPercantage * 0.9;
        Assert.Equal(hammer + screws, sale.CashAmount, 2);
        Assert.Equal(2, logs.Count(log => log.TransactionType == "Item" && log.ReceiptNumber == sale.ReceiptNumber));
        Assert.Empty((await lines.GetBasketItemsByBasketId(basket.Id)).Data);
    }

    [Fact]
    public async Task The_Bambora_terminal_approves_a_positive_amount_and_declines_otherwise()
    {
        using var shop = api.NewContext();
        await api.SignUpTenant(shop);
        var terminal = shop.Services.GetRequiredService<IBamboraService>();
        var bambora = await CreateRegister(shop, (int)POSTerminalEnum.Bambora);
        var manual = await CreateRegister(shop, (int)POSTerminalEnum.Mannuly);
        TerminalPaymentReqest Payment(int registerId, double amount) =>
            new() { RegisterId = registerId, PaymentModel = { amounts = { @base = amount, currencySymbol = "DKK" } } };

        Assert.True((await terminal.TerminalPayment(Payment(bambora.Id, 238.10))).Success);
        var declined = await terminal.TerminalPayment(Payment(bambora.Id, -50));
        Assert.False(declined.Success);
        Assert.Equal("Declined: the amount must be above zero.", declined.Message);
        Assert.False((await terminal.TerminalPayment(Payment(manual.Id, 238.10))).Success);
    }
}

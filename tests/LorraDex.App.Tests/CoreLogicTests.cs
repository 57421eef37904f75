/*
 * Unit checks of app logic that need no API: splitting a total into net and VAT, reading claims
 * from a JWT, storing the return address, and binding a POS order. The class inherits BunitContext
 * only so the return-address test can use its JSInterop and services.
 */
using System.Security.Claims;
using System.Text;
using Blazored.LocalStorage;
using LorraDex.BlazorPlate.Contracts.Providers;
using LorraDex.BlazorPlate.Enums;
using LorraDex.BlazorPlate.Helpers;
using LorraDex.BlazorPlate.Models.SellaFen;
using LorraDex.BlazorPlate.Providers;
using Microsoft.Extensions.DependencyInjection;

namespace LorraDex.App.Tests;

public class CoreLogicTests : BunitContext
{
    [Fact]
    public void TotalAmount_is_split_into_net_and_vat_by_the_item_tax_factor()
    {
        var provider = new TotalAmountStateProvider();
        var changed = 0;
        provider.OnChange += () => changed++;

        provider.SetAmount(125);

        Assert.Equal(125, provider.TotalAmount);
        // The tax factor is used as a divisor, so the amount without tax is the gross amount with
        // the tax taken out; the comparison uses 6 decimal places.
        Assert.Equal(125 / GlobalVariable.ItemTaxPercantage, provider.TotalAmountWithoutTax, 6);
        Assert.Equal(25, provider.TaxAmount, 6);
        Assert.Equal(1, changed);
    }

    [Fact]
    public void Jwt_role_array_becomes_one_claim_a_role_and_a_single_role_one_claim()
    {
        // Only the middle segment is a real payload, base64url-encoded: padding is trimmed and '+'
        // and '/' become '-' and '_'. The outer "h" and "s" segments only give the token its
        // three-part shape.
        static string Token(string payload) =>
            "h." + Convert.ToBase64String(Encoding.UTF8.GetBytes(payload)).TrimEnd('=').Replace('+', '-').Replace('/', '_') + ".s";

        // A JSON array of roles must give one role claim for each element, in order; the other
        // claims keep their values.
        var many = JwtParser.ParseClaimsFromJwt(Token($"{{\"{ClaimTypes.Role}\":[\"Admin\",\"Cashier\"],\"FullName\":\"Ann\"}}")).ToList();
        Assert.Equal(new[] { "Admin", "Cashier" }, many.Where(c => c.Type == ClaimTypes.Role).Select(c => c.Value));
        Assert.Equal("Ann", many.Single(c => c.Type == "FullName").Value);

        var one = JwtParser.ParseClaimsFromJwt(Token($"{{\"{ClaimTypes.Role}\":\"Admin\"}}")).ToList();
        Assert.Equal("Admin", Assert.Single(one).Value);

        // This payload's base64url text holds a '_'.
        var avatar = JwtParser.ParseClaimsFromJwt(Token($"{{\"{ClaimTypes.Role}\":\"Admin\",\"AvatarUri\":\"/avatars/ann.png?v=2\"}}")).ToList();
        Assert.Equal("/avatars/ann.png?v=2", avatar.Single(c => c.Type == "AvatarUri").Value);
    }

    [Fact]
    public async Task ReturnUrl_containing_401_is_not_stored()
    {
        // The instance is created only for its effect on this context's JSInterop, which gives the
        // local storage calls something to answer them.
        _ = new LocalStorageInterop(JSInterop);
        Services.AddBlazoredLocalStorage();
        Services.AddScoped<IReturnUrlProvider, ReturnUrlProvider>();
        var provider = Services.GetRequiredService<IReturnUrlProvider>();

        await provider.SetReturnUrl("/company");
        // "/orders/4012" contains "401", so this call stores nothing and "/company" stays.
        await provider.SetReturnUrl("/orders/4012");

        Assert.Equal("/company", await provider.GetReturnUrl());
        await provider.RemoveReturnUrl();
        // Once removed, the stored address reads as an empty string rather than null.
        Assert.Equal(string.Empty, await provider.GetReturnUrl());
    }

    [Fact]
    public void Pos_order_is_built_from_the_order_type_customer_and_requisition()
    {
        // The remark is always "POS Order"; the order type, customer and requisition go into their
        // own fields.
        var order = PosCommonLogic.BindOrderModel((int)OrderType.Cash, "C1", rec: "R7");
        Assert.Equal(("C1", "POS Order", (int)OrderType.Cash, "R7"), (order.OrderCustomer, order.Remarks, order.OrderType, order.RecvNo));
    }
}

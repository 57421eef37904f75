using LorraDex.AppResources;
using LorraDex.BlazorPlate.Consumers.MainAdminModule.Tenant;
using LorraDex.BlazorPlate.Contracts.Consumers;
using LorraDex.BlazorPlate.Models.AccountModule;
using LorraDex.BlazorPlate.Pages.Tenants;
using LorraDex.BlazorPlate.Shared;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Authorization;
using Microsoft.Extensions.DependencyInjection;
using MudBlazor;

namespace LorraDex.App.Tests;

/// <summary>The host administrator's tenant pages, /tenants and /tenants/AddTenant, against the API stand-in.</summary>
[Collection("api")]
public class TenantPagesTests(ApiFixture api)
{
    private static readonly TimeSpan Wait = TimeSpan.FromSeconds(10);

    private async Task<BunitContext> HostContext()
    {
        var context = api.NewContext();
        context.JSInterop.Mode = JSRuntimeMode.Loose;
        context.Services.AddSingleton<IAuthorizationService, DefaultAuthorizationService>();
        await api.SignInHost(context);
        return context;
    }

    /// <summary>Fills the sign-up form (company, administrator, password twice, system name) and presses "Create Tenant".</summary>
    private static IRenderedComponent<AddTenant> SignUpThroughPage(BunitContext context, string systemName)
    {
        var page = context.Render<AddTenant>();
        var inputs = page.FindAll("input");
        string[] values = ["Butik " + systemName, "Torvet 1", "8000", "Aarhus", "DK", "12345678", "butik.dk", "Mette", "Lund", "", "",
            systemName + "@butik.dk", "Kode-1234", "Kode-1234"];
        for (var i = 0; i < values.Length; i++) inputs[i].Change(values[i]);
        page.FindAll("input")[^1].Input(systemName);
        page.FindAll("button").Single(b => b.TextContent == "Create Tenant").Click();
        return page;
    }

    private static IRenderedComponent<Tenants> RenderTenants(BunitContext context, string search)
    {
        context.Render<MudPopoverProvider>();
        var list = context.Render<CascadingAuthenticationState>(p => p.AddChildContent<Tenants>()).FindComponent<Tenants>();
        list.WaitForAssertion(() => Assert.NotEmpty(list.FindAll("tbody tr")), Wait);
        list.Find("input").Input(search);
        return list;
    }

    [Fact]
    public async Task A_tenant_signed_up_on_the_add_page_is_listed_and_its_user_signs_in()
    {
        await using var context = await HostContext();
        var name = "p" + Guid.NewGuid().ToString("N")[..10];

        var page = SignUpThroughPage(context, name);
        var navigation = context.Services.GetRequiredService<NavigationManager>();
        page.WaitForAssertion(() => Assert.EndsWith("/tenants", navigation.Uri), Wait);
        var login = await context.Services.GetRequiredService<IAccountsClient>()
            .Login(new UserLoginModel { Email = name + "@butik.dk", Password = "Kode-1234" });
        Assert.True(login.Success);

        var list = RenderTenants(context, name.ToUpper());
        list.WaitForAssertion(() => Assert.Equal(name, Assert.Single(list.FindAll("tbody tr")).QuerySelector("td").TextContent), Wait);
    }

    [Fact]
    public async Task The_admin_frame_shows_the_page_s_crumbs_and_covers_the_page_while_signing_out()
    {
        await using var context = await HostContext();
        var frame = context.Render<CascadingAuthenticationState>(p => p.AddChildContent<AdminMainLayout>(l => l.Add(x => x.Body, b =>
        {
            b.OpenComponent<Tenants>(0);
            b.CloseComponent();
        })));
        frame.WaitForAssertion(() => Assert.Equal([Resource.Home, Resource.Tenants], frame.FindAll(".mud-breadcrumb-item").Select(i => i.TextContent.Trim())), Wait);

        var signingOut = context.JSInterop.SetupVoid("localStorage.removeItem", _ => true);
        frame.Find("header .mud-menu-activator").Click();
        frame.WaitForAssertion(() => frame.FindAll(".mud-list-item").Single(i => i.TextContent.Contains(Resource.Logout)).Click(), Wait);
        frame.WaitForAssertion(() => Assert.Contains(Resource.Cancel, frame.Find(".mud-overlay").TextContent), Wait);
        signingOut.SetVoidResult();
        frame.WaitForAssertion(() => Assert.DoesNotContain(frame.FindAll(".mud-overlay"), o => o.TextContent.Contains(Resource.Cancel)), Wait);
        Assert.EndsWith("/account/login", context.Services.GetRequiredService<NavigationManager>().Uri);
    }

    [Fact]
    public async Task A_taken_system_name_is_refused_with_the_page_message()
    {
        using var shop = api.NewContext();
        var taken = await api.SignUpTenant(shop);
        await using var context = await HostContext();

        var page = SignUpThroughPage(context, taken.Name);

        var snackbar = context.Services.GetRequiredService<ISnackbar>();
        page.WaitForAssertion(() => Assert.Contains(snackbar.ShownSnackbars,
            s => s.Message == "Tenant name is not available. Please enter different name"), Wait);
        Assert.DoesNotContain("/tenants", context.Services.GetRequiredService<NavigationManager>().Uri);
    }

    [Fact]
    public async Task Deleting_a_tenant_after_confirming_removes_it_from_the_list()
    {
        using var shop = api.NewContext();
        var doomed = await api.SignUpTenant(shop);
        await using var context = await HostContext();
        var dialogs = context.Render<MudDialogProvider>();
        var list = RenderTenants(context, doomed.Name);

        list.WaitForAssertion(() => Assert.Single(list.FindAll("tbody tr")), Wait);
        list.FindAll("tbody tr button")[^1].Click();
        dialogs.WaitForAssertion(() => Assert.Equal("Delete", dialogs.FindAll(".mud-dialog-actions button")[^1].TextContent), Wait);
        dialogs.FindAll(".mud-dialog-actions button")[^1].Click();

        list.WaitForAssertion(() => Assert.Empty(list.FindAll("tbody tr td").Where(td => td.TextContent == doomed.Name)), Wait);
        var tenants = (await context.Services.GetRequiredService<IMainTenantClient>().GetAllTenants()).Data;
        Assert.DoesNotContain(tenants, t => t.Name == doomed.Name);
    }
}

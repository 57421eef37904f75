/*
 * Drives the host administrator's tenant pages (the sign-up form AddTenant, the Tenants list and
 * the AdminMainLayout frame) against the shared fixture of the "api" collection, and checks each
 * outcome both in the rendered markup and by calling the API clients directly. HostContext gives
 * every test its own signed-in host context. New tenant names carry a random suffix so tests
 * sharing the fixture never collide, and tests that need an existing tenant sign one up first
 * through a separate context.
 */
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
    /// <summary>
    /// The authorization service is registered before SignInHost so it is in place before any page
    /// renders.
    /// </summary>
    private async Task<BunitContext> HostContext()
    {
        var context = api.NewContext();
        context.JSInterop.Mode = JSRuntimeMode.Loose;
        context.Services.AddSingleton<IAuthorizationService, DefaultAuthorizationService>();
        await api.SignInHost(context);
        return context;
    }

    /// <summary>Fills the sign-up form (company, administrator, password twice, system name) and presses "Create Tenant" (unless told not to).</summary>
    private static async Task<IRenderedComponent<AddTenant>> SignUpThroughPage(BunitContext context, string systemName, bool create = true)
    {
        var page = context.Render<AddTenant>();
        // Values fill the form's inputs in document order: company name first ("Butik " + name),
        // the two empty strings leave two inputs blank, and the password is given twice for its
        // confirmation field.
        string[] values = ["Butik " + systemName, "Torvet 1", "8000", "Aarhus", "DK", "12345678", "butik.dk", "Mette", "Lund", "", "",
            systemName + "@butik.dk", "Kode-1234", "Kode-1234"];
        foreach (var (index, value) in values.Index()) await page.Change(() => page.FindAll("input")[index], value);
        // The last input, the system name, is filled with an input event rather than a change
        // event.
        await page.Input(() => page.FindAll("input")[^1], systemName);
        if (create) await page.Click("Create Tenant");
        return page;
    }

    private static async Task<IRenderedComponent<Tenants>> RenderTenants(BunitContext context, string search)
    {
        context.Render<MudPopoverProvider>();
        // Tenants is wrapped in CascadingAuthenticationState so it receives the signed-in state;
        // FindComponent returns the inner page.
        var list = context.Render<CascadingAuthenticationState>(p => p.AddChildContent<Tenants>()).FindComponent<Tenants>();
        // Waits for the first rows before typing the search, so the filter applies to loaded data.
        await list.WaitForAssertionAsync(() => Assert.NotEmpty(list.FindAll("tbody tr")));
        await list.Input(() => list.Find("input"), search);
        return list;
    }

    [Fact]
    public async Task A_tenant_signed_up_on_the_add_page_is_listed_and_its_user_signs_in()
    {
        await using var context = await HostContext();
        // "p" plus the first 10 hex digits of a new GUID gives an 11-character name unique to this
        // run.
        var name = "p" + Guid.NewGuid().ToString("N")[..10];

        var page = await SignUpThroughPage(context, name);
        var navigation = context.Services.GetRequiredService<NavigationManager>();
        await page.WaitForAssertionAsync(() => Assert.EndsWith("/tenants", navigation.Uri));
        // Signing in with the e-mail and password typed on the form proves the tenant's user was
        // created too.
        var login = await context.Call((IAccountsClient accounts) => accounts.Login(new UserLoginModel { Email = name + "@butik.dk", Password = "Kode-1234" }));
        Assert.True(login.Success);

        // Searching in upper case still finds the lower-case name, showing the filter ignores
        // case.
        var list = await RenderTenants(context, name.ToUpper());
        await list.WaitForAssertionAsync(() => Assert.Equal(name, Assert.Single(list.FindAll("tbody tr")).QuerySelector("td").TextContent));
    }

    [Fact]
    public async Task While_a_tenant_is_created_the_page_shows_progress_and_a_second_click_or_a_new_name_changes_nothing()
    {
        await using var context = await HostContext();
        var name = "p" + Guid.NewGuid().ToString("N")[..10];
        // create: false leaves the form filled but unsent, so the first click can happen inside
        // the single renderer turn below.
        var page = await SignUpThroughPage(context, name, create: false);

        // In one turn of the renderer, so that the calls of the first click are still pending.
        await page.InvokeAsync(() =>
        {
            page.FindAll("button").Last(b => b.TextContent.Trim() == "Create Tenant").Click();
            Assert.Contains("We are building you system", page.Markup);
            page.FindAll("button").Last(b => b.TextContent.Trim() == "Create Tenant").Click();
            page.FindAll("input")[^1].Input(name + "x");
        });

        await page.WaitForAssertionAsync(() => Assert.EndsWith("/tenants", context.Services.GetRequiredService<NavigationManager>().Uri));
        Assert.DoesNotContain(context.Services.GetRequiredService<ISnackbar>().ShownSnackbars, s => s.Severity == Severity.Error);
        // Single over names starting with the original name fails if the second click or the
        // "x"-suffixed name created another tenant; the exact match shows the first name was used.
        var tenants = (await context.Call((IMainTenantClient client) => client.GetAllTenants())).Data;
        Assert.Equal(name, Assert.Single(tenants, t => t.Name.StartsWith(name)).Name);
    }

    [Fact]
    public async Task The_admin_frame_shows_the_page_s_crumbs_and_covers_the_page_while_signing_out()
    {
        await using var context = await HostContext();
        // Tenants is the layout's body, so the breadcrumbs asserted below come from that page.
        var frame = context.Render<CascadingAuthenticationState>(p => p.AddChildContent<AdminMainLayout>(l => l.Add(x => x.Body, b =>
        {
            b.OpenComponent<Tenants>(0);
            b.CloseComponent();
        })));
        await frame.WaitForAssertionAsync(() => Assert.Equal([Resource.Home, Resource.Tenants], frame.FindAll(".mud-breadcrumb-item").Select(i => i.TextContent.Trim())));

        // The planned removeItem call stays pending until SetVoidResult, holding sign-out in
        // progress so the covering overlay with its Cancel text can be seen.
        var signingOut = context.JSInterop.SetupVoid("localStorage.removeItem", _ => true);
        await frame.Click(() => frame.Find("header .mud-menu-activator"));
        await frame.Click(() => frame.FindAll(".mud-list-item").Single(i => i.TextContent.Contains(Resource.Logout)));
        await frame.WaitForAssertionAsync(() => Assert.Contains(Resource.Cancel, frame.Find(".mud-overlay").TextContent));
        // Completing the call lets sign-out finish: the overlay goes away and navigation ends on
        // /account/login.
        signingOut.SetVoidResult();
        await frame.WaitForAssertionAsync(() => Assert.DoesNotContain(frame.FindAll(".mud-overlay"), o => o.TextContent.Contains(Resource.Cancel)));
        Assert.EndsWith("/account/login", context.Services.GetRequiredService<NavigationManager>().Uri);
    }

    [Fact]
    public async Task A_taken_system_name_is_refused_with_the_page_message()
    {
        // The tenant is signed up in its own context, outside the host's session.
        using var shop = api.NewContext();
        var taken = await api.SignUpTenant(shop);
        await using var context = await HostContext();

        var page = await SignUpThroughPage(context, taken.Name);

        var snackbar = context.Services.GetRequiredService<ISnackbar>();
        await page.WaitForAssertionAsync(() => Assert.Contains(snackbar.ShownSnackbars,
            s => s.Message == "Tenant name is not available. Please enter different name"));
        // The page stays put instead of moving on to /tenants.
        Assert.DoesNotContain("/tenants", context.Services.GetRequiredService<NavigationManager>().Uri);
    }

    [Fact]
    public async Task Deleting_a_tenant_after_confirming_removes_it_from_the_list()
    {
        using var shop = api.NewContext();
        var doomed = await api.SignUpTenant(shop);
        await using var context = await HostContext();
        var dialogs = context.Render<MudDialogProvider>();
        var list = await RenderTenants(context, doomed.Name);

        await list.WaitForAssertionAsync(() => Assert.Single(list.FindAll("tbody tr")));
        // The last button in the row opens the confirmation dialog, whose last action is "Delete".
        await list.Click(() => list.FindAll("tbody tr button")[^1]);
        await dialogs.WaitForAssertionAsync(() => Assert.Equal("Delete", dialogs.FindAll(".mud-dialog-actions button")[^1].TextContent));
        await dialogs.Click(() => dialogs.FindAll(".mud-dialog-actions button")[^1]);

        await list.WaitForAssertionAsync(() => Assert.DoesNotContain(list.FindAll("tbody tr td"), td => td.TextContent == doomed.Name));
        // Checked against the API as well, so the removal is not only a list refresh.
        var tenants = (await context.Call((IMainTenantClient client) => client.GetAllTenants())).Data;
        Assert.DoesNotContain(tenants, t => t.Name == doomed.Name);
    }
}

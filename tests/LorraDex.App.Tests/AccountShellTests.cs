/*
 * Drives the whole app root through its routes under bUnit, against the API fixture shared by the
 * "api" collection. Each test builds a context, points NavigationManager at a start address and
 * renders the root. It then fills forms as a user would and checks the markup, the final URI, the
 * recorded JS interop calls and data read back through the app's own clients. SignIn expects
 * exactly one e-mail input and one password input on the current page.
 */
using Blazored.LocalStorage;
using AppRoot = LorraDex.BlazorPlate.App;
using LorraDex.AppResources;
using LorraDex.BlazorPlate.Contracts.Consumers;
using LorraDex.BlazorPlate.Pages.Account;
using LorraDex.BlazorPlate.Pages.Account.Manage;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.Extensions.DependencyInjection;
using MudBlazor;
using MudBlazor.Services;

namespace LorraDex.App.Tests;

/// <summary>The app started at an address, as the browser starts it, against the API stand-in.</summary>
[Collection("api")]
public class AccountShellTests(ApiFixture api)
{
    /// <summary>A context of the fixture whose authorization is the app's own, not bUnit's placeholder.</summary>
    private BunitContext NewContext()
    {
        var context = api.NewContext();
        // Loose mode answers any JS call the test has not set up with a default value instead of
        // failing, so the app's many localStorage and MudBlazor calls need no setup of their own.
        context.JSInterop.Mode = JSRuntimeMode.Loose;
        // These registrations come after the fixture's, and the container resolves the last
        // registration of a single service, so [Authorize] checks run the app's real policies
        // against the signed-in user.
        context.Services.AddTransient<IAuthorizationService, DefaultAuthorizationService>();
        context.Services.AddTransient<IAuthorizationPolicyProvider, DefaultAuthorizationPolicyProvider>();
        return context;
    }

    private static IRenderedComponent<AppRoot> Start(BunitContext context, string url)
    {
        // Navigation must come before Render: the router picks its page from the current URI on
        // the first render, so rendering first would show the default address instead.
        context.Services.GetRequiredService<NavigationManager>().NavigateTo(url);
        return context.Render<AppRoot>();
    }

    private static async Task SignIn(IRenderedComponent<AppRoot> app, string email, string password)
    {
        // The e-mail goes in before the password and the submit comes last; Find throws when the
        // page shows no such input, which surfaces as a test failure rather than a silent skip.
        await app.Change(() => app.Find("input[type=email]"), email);
        await app.Change(() => app.Find("input[type=password]"), password);
        await app.Submit();
    }

    /// <summary>
    /// Asks the app's own local storage service for the key rather than searching the interop log,
    /// so a token that was written and later removed counts as absent.
    /// </summary>
    private static Task<bool> HasToken(BunitContext context) =>
        context.Call((ILocalStorageService storage) => storage.ContainKeyAsync("AccessToken").AsTask());

    [Fact]
    public async Task Host_administrator_signs_in_and_sees_the_admin_frame_with_its_menu()
    {
        await using var context = NewContext();
        var app = Start(context, "/account/login");

        await SignIn(app, api.ApiConfiguration["HostAdmin:Email"], api.ApiConfiguration["HostAdmin:Password"]);

        await app.WaitForAssertionAsync(() =>
        {
            Assert.NotEmpty(app.FindAll(".mud-drawer a[href='/tenants']"));
            Assert.NotEmpty(app.FindAll(".mud-drawer a[href='/sellafen']"));
            // Last(...) throws until the app has written PurchaseModule, which makes
            // WaitForAssertionAsync retry; the last write must be "[]", an empty JSON array,
            // because the host administrator has no purchase modules.
            Assert.Equal("[]", context.JSInterop.Invocations.Last(i => i.Identifier == "localStorage.setItem" && (string)i.Arguments[0] == "PurchaseModule").Arguments[1]);
        });
        // A host administrator who signs in without a stored return address lands on the root
        // page.
        Assert.EndsWith("/", context.Services.GetRequiredService<NavigationManager>().Uri);
    }

    [Fact]
    public async Task A_wrong_password_shows_the_reply_and_stores_no_token()
    {
        await using var context = NewContext();
        var app = Start(context, "/account/login");

        await SignIn(app, api.ApiConfiguration["HostAdmin:Email"], "wrong");

        // The alert shows the API's own reply text, and the URI stays on the login page.
        await app.WaitForAssertionAsync(() => Assert.Contains("Wrong e-mail or password.", app.Find(".mud-alert").TextContent));
        Assert.False(await HasToken(context));
        Assert.EndsWith("/account/login", context.Services.GetRequiredService<NavigationManager>().Uri);
    }

    [Fact]
    public async Task An_anonymous_visit_is_sent_to_the_login_page_and_returned_after_signing_in()
    {
        await using var context = NewContext();
        var navigation = context.Services.GetRequiredService<NavigationManager>();
        var app = Start(context, "/");
        // An anonymous visit to the root is redirected to the login page before anything else
        // renders.
        await app.WaitForAssertionAsync(() => Assert.EndsWith("/account/login", navigation.Uri));

        navigation.NavigateTo("/account/manage/index");
        await app.WaitForAssertionAsync(() => Assert.EndsWith("/account/login", navigation.Uri));
        await SignIn(app, api.ApiConfiguration["HostAdmin:Email"], api.ApiConfiguration["HostAdmin:Password"]);

        await app.WaitForAssertionAsync(() => Assert.EndsWith("/account/manage/index", navigation.Uri));
    }

    [Fact]
    public async Task Signing_out_clears_the_token_and_the_next_sign_in_opens_the_home_page()
    {
        await using var context = NewContext();
        await api.SignInHost(context);
        // A matcher that accepts every removeItem call, with no result set yet, leaves the app's
        // await pending, so logout stays in its waiting state and the overlay can be checked.
        var signingOut = context.JSInterop.SetupVoid("localStorage.removeItem", _ => true);
        var app = Start(context, "/account/logout");

        // The account frame covers the page while the token is being removed.
        await app.WaitForAssertionAsync(() => Assert.Contains(Resource.Cancel, app.Find(".mud-overlay").TextContent));
        // Completing the pending removeItem call lets logout finish, which removes the overlay and
        // shows the login form.
        signingOut.SetVoidResult();
        await app.WaitForAssertionAsync(() =>
        {
            Assert.NotEmpty(app.FindAll("input[type=password]"));
            Assert.Empty(app.FindAll(".mud-overlay"));
        });
        // Single() fails if removeItem ran more than once; the one call must have removed the
        // access token key.
        Assert.Equal("AccessToken", signingOut.Invocations.Single().Arguments[0]);
        await SignIn(app, api.ApiConfiguration["HostAdmin:Email"], api.ApiConfiguration["HostAdmin:Password"]);
        // The host menu proves the sign-in after logout lands on the home page, not back on the
        // logout page that was the last address.
        await app.WaitForAssertionAsync(() => Assert.NotEmpty(app.FindAll(".mud-drawer a[href='/tenants']")));
    }

    [Fact]
    public async Task Profile_is_checked_saved_and_read_back()
    {
        await using var context = NewContext();
        await api.SignUpTenant(context);
        var app = Start(context, "/account/manage/index");
        await app.WaitForAssertionAsync(() => Assert.Equal(5, app.FindAll("form input").Count));

        await app.Change(() => app.FindAll("form input")[1], "");
        await app.Submit();
        // An empty name is rejected by the form's validator message before anything is saved.
        await app.WaitForAssertionAsync(() => Assert.Contains("'Name' must not be empty.", app.Markup));

        await app.Change(() => app.FindAll("form input")[1], "Anna");
        await app.Change(() => app.FindAll("form input")[3], "Butiksleder");
        await app.Submit();

        await app.WaitForAssertionAsync(() => Assert.Contains("Your profile is updated.", app.Markup));
        // Reading the user back through IManageClient proves the API stored the change; the page's
        // message alone would not.
        var user = (await context.Call((IManageClient manage) => manage.GetUser())).Payload;
        Assert.Equal(("Anna", "Lund", "Butiksleder"), (user.Name, user.Surname, user.JobTitle));
    }

    [Fact]
    public async Task Register_creates_the_account_once_and_puts_the_api_errors_on_the_fields()
    {
        await using var context = NewContext();
        var navigation = context.Services.GetRequiredService<NavigationManager>();
        var email = Guid.NewGuid().ToString("N")[..8] + "@butik.dk";
        async Task Register(IRenderedComponent<AppRoot> app)
        {
            await app.WaitForAssertionAsync(() => Assert.Equal(5, app.FindAll("form input").Count));
            // Index() pairs each value with its position: name, surname, e-mail, password and
            // confirmation, in the form's input order.
            foreach (var (index, value) in new[] { "Ole", "Hansen", email, "Kode-1234", "Kode-1234" }.Index())
                await app.Change(() => app.FindAll("form input")[index], value);
            await app.Submit();
        }

        var first = Start(context, "/account/register");
        await Register(first);
        await first.WaitForAssertionAsync(() => Assert.EndsWith("/account/login", navigation.Uri));

        navigation.NavigateTo("/account/register");
        // The same address is registered again on the same rendered app; the API refuses it, and
        // its reply appears as the e-mail field's error helper text.
        await Register(first);
        await first.WaitForAssertionAsync(() => Assert.Equal("This e-mail is already registered.", first.Find(".mud-input-helper-text.mud-input-error").TextContent));

        // Registered on the host, the user signs in on the host.
        navigation.NavigateTo("/account/login");
        await SignIn(first, email, "Kode-1234");
        // Equality with BaseUri means the new host user lands exactly on the root page.
        await first.WaitForAssertionAsync(() => Assert.Equal(navigation.BaseUri, navigation.Uri));
        Assert.True(await HasToken(context));
    }

    [Fact]
    public async Task A_tenant_portal_admits_its_own_users_only()
    {
        // This context only creates two separate tenants through the API and renders nothing, so
        // plain using is enough; the user of the second tenant then tries the first tenant's
        // portal.
        using var other = api.NewContext();
        var portal = await api.SignUpTenant(other);
        var user = await api.SignUpTenant(other);
        // Each portal is an app of its own origin.
        await using var foreign = NewContext();
        // The subdomain of the start address selects which tenant's portal the app acts as.
        var refused = Start(foreign, $"http://{portal.Name}.localhost/account/login");
        await SignIn(refused, user.Email, user.PassWord);
        await refused.WaitForAssertionAsync(() => Assert.Contains("This user belongs to another tenant.", refused.Find(".mud-alert").TextContent));
        // A refused sign-in stores no token.
        Assert.False(await HasToken(foreign));

        await using var own = NewContext();
        var admitted = Start(own, $"http://{user.Name}.localhost/account/login");
        await SignIn(admitted, user.Email, user.PassWord);
        await admitted.WaitForAssertionAsync(() => Assert.Equal($"http://{user.Name}.localhost/", own.Services.GetRequiredService<NavigationManager>().Uri));
        Assert.True(await HasToken(own));
    }

    [Fact]
    public async Task Two_factor_authentication_is_disabled_once_then_refused()
    {
        await using var context = NewContext();
        await api.SignInHost(context);
        var snackbar = context.Services.GetRequiredService<ISnackbar>();
        var app = Start(context, "/account/manage/index");
        async Task Disable(string shown)
        {
            // The page's button opens a dialog that has a button with the same label; picking the
            // last matching button inside the dialog clicks the confirmation, not the page's
            // button again.
            await app.Click(Resource.Disable_2FA);
            await app.Click(() => app.FindAll(".mud-dialog button").Last(b => b.TextContent.Trim() == Resource.Disable_2FA));
            await app.WaitForAssertionAsync(() => Assert.Contains(snackbar.ShownSnackbars, s => s.Message == shown));
        }

        await Disable("Two-factor authentication is disabled.");
        // The first disable succeeds and closes the dialog.
        await app.WaitForAssertionAsync(() => Assert.Empty(app.FindAll(".mud-dialog")));
        await Disable("Two-factor authentication is not enabled for this user.");
        // The second disable is refused with the API's message, and the dialog stays open.
        await app.WaitForAssertionAsync(() => Assert.NotEmpty(app.FindAll(".mud-dialog")));
    }

    [Fact]
    public async Task My_tenant_opens_from_the_user_menu_and_is_renamed()
    {
        await using var context = NewContext();
        var navigation = context.Services.GetRequiredService<NavigationManager>();
        var tenant = await api.SignUpTenant(context);
        // A desktop window: the app bar shows the user menu from the small breakpoint up.
        context.JSInterop.Setup<BrowserWindowSize>("mudResizeListener.getBrowserWindowSize").SetResult(new BrowserWindowSize { Width = 1280, Height = 800 });
        var app = Start(context, $"http://{tenant.Name}.localhost/");
        await app.Click(() => app.Find(".mud-appbar .mud-avatar"));
        string href = null;
        // href is assigned inside the retried assertion; First throws until the menu item renders,
        // so the wait ends only once the link exists.
        await app.WaitForAssertionAsync(() => href = app.FindAll(".mud-list-item").First(item => item.TextContent.Contains(Resource.My_Tenant)).GetAttribute("href"));
        Assert.Equal($"/account/editMyTenant/{tenant.Name}", href);
        // The browser follows the link.
        navigation.NavigateTo(href);
        // The edit page loads the tenant's current name into its only form field.
        await app.WaitForAssertionAsync(() => Assert.Equal(tenant.Name, app.Find("form input").GetAttribute("value")));

        await app.Change(() => app.Find("form input"), tenant.Name + "-ny");
        await app.Submit();

        await app.WaitForAssertionAsync(() => Assert.Contains("The tenant name is updated.", app.Markup));
        // The tenant is fetched under its new name; success proves the rename reached the API.
        var renamed = await context.Call((IMyTenantClient myTenant) => myTenant.GetTenant(tenant.Name + "-ny"));
        Assert.True(renamed.Success);
    }

    [Fact]
    public async Task Confirm_email_pages_link_to_the_login_page()
    {
        await using var context = NewContext();
        var navigation = context.Services.GetRequiredService<NavigationManager>();

        // These pages are rendered on their own, not through the app root, so a click on their
        // link only moves NavigationManager.
        var confirmed = context.Render<EmailConfirmed>();
        await confirmed.Click(() => confirmed.Find("a"));
        Assert.EndsWith("/account/login", navigation.Uri);
        // Going back to the root first means the second check cannot pass on the address left by
        // the first page.
        navigation.NavigateTo("/");
        var changed = context.Render<EmailChangeConfirmed>();
        await changed.Click(() => changed.Find("a"));
        Assert.EndsWith("/account/login", navigation.Uri);
    }
}

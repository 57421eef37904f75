using Blazored.LocalStorage;
using LorraDex.AppResources;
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
        BunitContext.DefaultWaitTimeout = TimeSpan.FromSeconds(10);
        context.JSInterop.Mode = JSRuntimeMode.Loose;
        context.Services.AddTransient<IAuthorizationService, DefaultAuthorizationService>();
        context.Services.AddTransient<IAuthorizationPolicyProvider, DefaultAuthorizationPolicyProvider>();
        return context;
    }

    private static IRenderedComponent<AppRoot> Start(BunitContext context, string url)
    {
        context.Services.GetRequiredService<NavigationManager>().NavigateTo(url);
        return context.Render<AppRoot>();
    }

    private static void SignIn(IRenderedComponent<AppRoot> app, string email, string password)
    {
        app.WaitForElement("input[type=password]");
        app.Find("input[type=email]").Change(email);
        app.Find("input[type=password]").Change(password);
        app.Find("form").Submit();
    }

    private static Task<bool> HasToken(BunitContext context) =>
        context.Services.GetRequiredService<ILocalStorageService>().ContainKeyAsync("AccessToken").AsTask();

    [Fact]
    public async Task Host_administrator_signs_in_and_sees_the_admin_frame_with_its_menu()
    {
        await using var context = NewContext();
        var app = Start(context, "/account/login");

        SignIn(app, api.ApiConfiguration["HostAdmin:Email"], api.ApiConfiguration["HostAdmin:Password"]);

        app.WaitForAssertion(() => Assert.NotEmpty(app.FindAll(".mud-drawer a[href='/tenants']")));
        Assert.EndsWith("/", context.Services.GetRequiredService<NavigationManager>().Uri);
        Assert.NotEmpty(app.FindAll(".mud-drawer a[href='/sellafen']"));
        Assert.Equal("[]", context.JSInterop.Invocations.Last(i => i.Identifier == "localStorage.setItem" && (string)i.Arguments[0] == "PurchaseModule").Arguments[1]);
    }

    [Fact]
    public async Task A_wrong_password_shows_the_reply_and_stores_no_token()
    {
        await using var context = NewContext();
        var app = Start(context, "/account/login");

        SignIn(app, api.ApiConfiguration["HostAdmin:Email"], "wrong");

        app.WaitForAssertion(() => Assert.Contains("Wrong e-mail or password.", app.Find(".mud-alert").TextContent));
        Assert.False(await HasToken(context));
        Assert.EndsWith("/account/login", context.Services.GetRequiredService<NavigationManager>().Uri);
    }

    [Fact]
    public async Task An_anonymous_visit_is_sent_to_the_login_page_and_returned_after_signing_in()
    {
        await using var context = NewContext();
        var navigation = context.Services.GetRequiredService<NavigationManager>();
        var app = Start(context, "/");
        app.WaitForAssertion(() => Assert.EndsWith("/account/login", navigation.Uri));

        navigation.NavigateTo("/account/manage/index");
        app.WaitForAssertion(() => Assert.EndsWith("/account/login", navigation.Uri));
        SignIn(app, api.ApiConfiguration["HostAdmin:Email"], api.ApiConfiguration["HostAdmin:Password"]);

        app.WaitForAssertion(() => Assert.EndsWith("/account/manage/index", navigation.Uri));
    }

    [Fact]
    public async Task Signing_out_clears_the_token_and_the_next_sign_in_opens_the_home_page()
    {
        await using var context = NewContext();
        await api.SignInHost(context);
        var signingOut = context.JSInterop.SetupVoid("localStorage.removeItem", _ => true);
        var app = Start(context, "/account/logout");

        // The account frame covers the page while the token is being removed.
        app.WaitForAssertion(() => Assert.Contains(Resource.Cancel, app.Find(".mud-overlay").TextContent));
        signingOut.SetVoidResult();
        app.WaitForAssertion(() => Assert.NotEmpty(app.FindAll("input[type=password]")));
        Assert.Equal("AccessToken", signingOut.Invocations.Single().Arguments[0]);
        Assert.Empty(app.FindAll(".mud-overlay"));
        SignIn(app, api.ApiConfiguration["HostAdmin:Email"], api.ApiConfiguration["HostAdmin:Password"]);
        app.WaitForAssertion(() => Assert.NotEmpty(app.FindAll(".mud-drawer a[href='/tenants']")));
    }

    [Fact]
    public async Task Profile_is_checked_saved_and_read_back()
    {
        await using var context = NewContext();
        await api.SignUpTenant(context);
        var app = Start(context, "/account/manage/index");
        app.WaitForAssertion(() => Assert.Equal(5, app.FindAll("form input").Count));

        app.FindAll("form input")[1].Change("");
        app.Find("form").Submit();
        app.WaitForAssertion(() => Assert.Contains("'Name' must not be empty.", app.Markup));

        app.FindAll("form input")[1].Change("Anna");
        app.FindAll("form input")[3].Change("Butiksleder");
        app.Find("form").Submit();

        app.WaitForAssertion(() => Assert.Contains("Your profile is updated.", app.Markup));
        var user = (await context.Services.GetRequiredService<IManageClient>().GetUser()).Payload;
        Assert.Equal(("Anna", "Lund", "Butiksleder"), (user.Name, user.Surname, user.JobTitle));
    }

    [Fact]
    public async Task Register_creates_the_account_once_and_puts_the_api_errors_on_the_fields()
    {
        await using var context = NewContext();
        var navigation = context.Services.GetRequiredService<NavigationManager>();
        var email = Guid.NewGuid().ToString("N")[..8] + "@butik.dk";
        void Register(IRenderedComponent<AppRoot> app)
        {
            app.WaitForAssertion(() => Assert.Equal(5, app.FindAll("form input").Count));
            foreach (var (input, value) in app.FindAll("form input").Zip(new[] { "Ole", "Hansen", email, "Kode-1234", "Kode-1234" }))
                input.Change(value);
            app.Find("form").Submit();
        }

        var first = Start(context, "/account/register");
        Register(first);
        first.WaitForAssertion(() => Assert.EndsWith("/account/login", navigation.Uri));

        navigation.NavigateTo("/account/register");
        Register(first);
        first.WaitForAssertion(() => Assert.Equal("This e-mail is already registered.", first.Find(".mud-input-helper-text.mud-input-error").TextContent));

        // Registered on the host, the user signs in on the host.
        navigation.NavigateTo("/account/login");
        SignIn(first, email, "Kode-1234");
        first.WaitForAssertion(() => Assert.Equal(navigation.BaseUri, navigation.Uri));
        Assert.True(await HasToken(context));
    }

    [Fact]
    public async Task A_tenant_portal_admits_its_own_users_only()
    {
        using var other = api.NewContext();
        var portal = await api.SignUpTenant(other);
        var user = await api.SignUpTenant(other);
        // Each portal is an app of its own origin.
        await using var foreign = NewContext();
        var refused = Start(foreign, $"http://{portal.Name}.localhost/account/login");
        SignIn(refused, user.Email, user.PassWord);
        refused.WaitForAssertion(() => Assert.Contains("This user belongs to another tenant.", refused.Find(".mud-alert").TextContent));
        Assert.False(await HasToken(foreign));

        await using var own = NewContext();
        var admitted = Start(own, $"http://{user.Name}.localhost/account/login");
        SignIn(admitted, user.Email, user.PassWord);
        admitted.WaitForAssertion(() => Assert.Equal($"http://{user.Name}.localhost/", own.Services.GetRequiredService<NavigationManager>().Uri));
        Assert.True(await HasToken(own));
    }

    [Fact]
    public async Task Two_factor_authentication_is_disabled_once_then_refused()
    {
        await using var context = NewContext();
        await api.SignInHost(context);
        var snackbar = context.Services.GetRequiredService<ISnackbar>();
        var app = Start(context, "/account/manage/index");
        void Disable(string shown)
        {
            app.WaitForAssertion(() => Assert.Contains(app.FindAll("button"), b => b.TextContent.Trim() == Resource.Disable_2FA));
            app.FindAll("button").Last(b => b.TextContent.Trim() == Resource.Disable_2FA).Click();
            app.WaitForAssertion(() => Assert.NotEmpty(app.FindAll(".mud-dialog button")));
            app.FindAll(".mud-dialog button").Last(b => b.TextContent.Trim() == Resource.Disable_2FA).Click();
            app.WaitForAssertion(() => Assert.Contains(snackbar.ShownSnackbars, s => s.Message == shown));
        }

        Disable("Two-factor authentication is disabled.");
        app.WaitForAssertion(() => Assert.Empty(app.FindAll(".mud-dialog")));
        Disable("Two-factor authentication is not enabled for this user.");
        Assert.NotEmpty(app.FindAll(".mud-dialog"));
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
        app.WaitForElement(".mud-appbar .mud-avatar").Click();
        string href = null;
        app.WaitForAssertion(() => href = app.FindAll(".mud-list-item").First(item => item.TextContent.Contains(Resource.My_Tenant)).GetAttribute("href"));
        Assert.Equal($"/account/editMyTenant/{tenant.Name}", href);
        // The browser follows the link.
        navigation.NavigateTo(href);
        app.WaitForAssertion(() => Assert.Equal(tenant.Name, app.Find("form input").GetAttribute("value")));

        app.Find("form input").Change(tenant.Name + "-ny");
        app.Find("form").Submit();

        app.WaitForAssertion(() => Assert.Contains("The tenant name is updated.", app.Markup));
        var renamed = await context.Services.GetRequiredService<IMyTenantClient>().GetTenant(tenant.Name + "-ny");
        Assert.True(renamed.Success);
    }

    [Fact]
    public async Task Confirm_email_pages_link_to_the_login_page()
    {
        await using var context = NewContext();
        var navigation = context.Services.GetRequiredService<NavigationManager>();

        context.Render<EmailConfirmed>().Find("a").Click();
        Assert.EndsWith("/account/login", navigation.Uri);
        navigation.NavigateTo("/");
        context.Render<EmailChangeConfirmed>().Find("a").Click();
        Assert.EndsWith("/account/login", navigation.Uri);
    }
}

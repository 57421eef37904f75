/*
 * Renders shared Blazor components in bUnit contexts wired with the app's own service registration
 * and an in-memory configuration, then drives them with clicks and input and checks their markup,
 * callbacks and shared state. Each test builds its own context through NewContext and disposes it
 * with await using, so nothing carries over between tests. Checks on re-rendered markup go through
 * WaitForAssertionAsync, since a handler's render may land after the click call returns.
 */
using LorraDex.BlazorPlate;
using LorraDex.BlazorPlate.Contracts.Helpers;
using LorraDex.BlazorPlate.Models.Identity;
using LorraDex.BlazorPlate.Shared;
using LorraDex.BlazorPlate.Shared.FileUpload;
using Microsoft.AspNetCore.Components;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using MudBlazor;

namespace LorraDex.App.Tests;

/// <summary>The shared components that no page hosts yet, with the app's services.</summary>
public class SharedComponentTests
{
    /// <summary>
    /// The same configuration object is registered as IConfiguration and handed to AddAppServices,
    /// so components and the app registration see the same values.
    /// </summary>
    private static BunitContext NewContext()
    {
        var context = new BunitContext();
        // Loose mode lets JS calls that have no planned handler succeed with default results while
        // still being recorded, which the MobileButtons test reads back from Invocations.
        context.JSInterop.Mode = JSRuntimeMode.Loose;
        // The ExternalLoginButton test traces these values: BaseApiUrl +
        // "account/ExternalLogins/google-account-login?returnurl=" + BaseClientUrl +
        // LoginRedirectRelativePath gives the expected href.
        var configuration = new ConfigurationBuilder().AddInMemoryCollection(new Dictionary<string, string>
        {
            ["BaseApiUrl"] = "http://api.test/api/", ["BaseClientUrl"] = "http://client.test/",
            ["BaseTenantClientUrl"] = "http://{0}.client.test/", ["LoginRedirectRelativePath"] = "account/login",
        }).Build();
        context.Services.AddSingleton<IConfiguration>(configuration);
        context.Services.AddAppServices(configuration);
        return context;
    }

    [Fact]
    public async Task AvatarViewer_shows_the_stored_avatar_until_it_is_cleared()
    {
        await using var context = NewContext();
        // Counts OnAvatarCleared calls so the test can check the callback fires exactly once per
        // click.
        var cleared = 0;
        var viewer = context.Render<AvatarViewer>(p => p.Add(v => v.AvatarUri, "/me.png").Add(v => v.OnAvatarCleared, () => cleared++));
        Assert.Equal("/me.png", viewer.Find("img").GetAttribute("src"));

        await viewer.Click(() => viewer.Find("button"));

        Assert.Equal(1, cleared);
        // Once cleared, the image falls back to "/user.png" and the clear button is no longer
        // rendered.
        await viewer.WaitForAssertionAsync(() =>
        {
            Assert.Equal("/user.png", viewer.Find("img").GetAttribute("src"));
            Assert.Empty(viewer.FindAll("button"));
        });
    }

    [Fact]
    public async Task MultipleValuesSelector_removes_the_closed_chip_from_the_list()
    {
        await using var context = NewContext();
        // The component edits this same list instance, so the later equality check proves the chip
        // was removed in place.
        var items = new List<string> { "Admin", "Kasse" };
        var changed = 0;
        var selector = context.Render<MultipleValuesSelector<string>>(p => p.Add(s => s.Items, items)
            .Add(s => s.ItemTemplate, item => builder => builder.AddContent(0, item)).Add(s => s.OnValuesChanged, () => changed++));

        // Closing the first chip removes "Admin", the first item.
        await selector.Click(() => selector.FindAll(".mud-chip-close-button")[0]);

        Assert.Equal(["Kasse"], items);
        Assert.Equal(1, changed);
        await selector.WaitForAssertionAsync(() => Assert.DoesNotContain("Admin", selector.Find(".mud-chip").TextContent));
    }

    [Fact]
    public async Task BpFileUploadDialog_returns_the_edited_file_name()
    {
        await using var context = NewContext();
        // The dialog provider must be rendered before ShowAsync, because shown dialogs render
        // inside it; inputs and buttons are then looked up on the provider.
        var provider = context.Render<MudDialogProvider>();
        var dialog = await context.Services.GetRequiredService<IDialogService>()
            .ShowAsync<BpFileUploadDialog>("Rename", new DialogParameters { ["FileName"] = "logo.png" });

        await provider.Change(() => provider.Find("input"), "firma.png");
        await provider.Click(() => provider.FindAll("button").First(b => b.TextContent.Contains("Submit")));

        // Result completes when Submit closes the dialog, carrying the edited name as Data.
        var result = await dialog.Result;
        Assert.False(result.Canceled);
        Assert.Equal("firma.png", result.Data);
    }

    [Fact]
    public async Task MobileButtons_toggle_the_sound_and_open_the_links_in_a_new_tab()
    {
        await using var context = NewContext();
        // MudBlazor popovers need a MudPopoverProvider in the same context.
        context.Render<MudPopoverProvider>();
        var buttons = context.Render<MobileButtons>();
        // The title starts as "Play"; a click sets PlayAudio on the shared IAppStateManager and
        // flips the title to "Stop".
        Assert.Equal("Play", buttons.Find("button[title]").GetAttribute("title"));

        await buttons.Click(() => buttons.Find("button[title]"));

        Assert.True(context.Services.GetRequiredService<IAppStateManager>().PlayAudio);
        await buttons.WaitForAssertionAsync(() => Assert.Equal("Stop", buttons.Find("button[title]").GetAttribute("title")));
        // The second button opens its link through JS interop, so the test finds the URL among the
        // recorded calls' arguments.
        await buttons.Click(() => buttons.FindAll("button")[1]);
        await buttons.WaitForAssertionAsync(() => Assert.Contains(context.JSInterop.Invocations, i => i.Arguments.Contains("https://webapi.example/swagger/index.html")));
    }

    [Fact]
    public async Task ExternalLoginButton_links_to_the_provider_sign_in_and_back_to_the_login_page()
    {
        await using var context = NewContext();
        var link = context.Render<ExternalLoginButton>(p => p.Add(b => b.LoginProvider, ExternalLoginProvider.Google)).Find("a");

        Assert.Equal("http://api.test/api/account/ExternalLogins/google-account-login?returnurl=http://client.test/account/login",
            link.GetAttribute("href"));
        Assert.Contains("Google", link.TextContent);
        // With no LoginProvider set the component renders empty markup.
        Assert.Empty(context.Render<ExternalLoginButton>().Markup.Trim());
    }

    [Fact]
    public async Task LandingPageLayout_frames_the_page_and_hosts_messages()
    {
        await using var context = NewContext();
        var layout = context.Render<LandingPageLayout>(p => p.Add(l => l.Body, builder => builder.AddMarkupContent(0, "<p id='page'>Trin 1</p>")));
        // The message is added after render, so it only appears if the layout hosts the snackbar
        // output itself.
        context.Services.GetRequiredService<ISnackbar>().Add("Installeret");

        await layout.WaitForAssertionAsync(() =>
        {
            Assert.Contains("Installeret", layout.Markup);
            Assert.Equal("Trin 1", layout.Find(".mud-main-content #page").TextContent);
            Assert.Contains("Installation", layout.Find(".mud-appbar").TextContent);
        });
        // The brand picture in the bar is in the app's wwwroot.
        Assert.True(File.Exists(Path.Combine(AppContext.BaseDirectory, "../../../../../src/wwwroot" + layout.Find(".mud-appbar img").GetAttribute("src"))));

        // The loading bar shows while a page sets the shared busy flag.
        Assert.Contains("visibility:hidden", layout.Find(".mud-progress-linear").GetAttribute("style"));
        // Set inside InvokeAsync so the state change and the re-render it triggers run on the
        // renderer's dispatcher.
        await layout.InvokeAsync(() => context.Services.GetRequiredService<IAppStateManager>().OverlayVisible = true);
        await layout.WaitForAssertionAsync(() => Assert.Contains("visibility:visible", layout.Find(".mud-progress-linear").GetAttribute("style")));
    }
}

/*
 * Renders single settings pages for a newly signed-up tenant against the shared API fixture. Each
 * test drives a page as a user would, then reads the result back through the app's clients, so the
 * API itself must have stored the change. Shop gives each test its own tenant, so tests share no
 * data. Dialogs renders the providers that the pages' dialogs appear in; both use the same
 * context, so a dialog opened by a page shows up in the provider's markup.
 */
using LorraDex.AppResources;
using LorraDex.BlazorPlate.Consumers.CustomerModule;
using LorraDex.BlazorPlate.Consumers.General.Company;
using LorraDex.BlazorPlate.Consumers.General.Inventories;
using LorraDex.BlazorPlate.Consumers.General.Settings;
using LorraDex.BlazorPlate.Contracts.Consumers.General.KompasIntegrations;
using LorraDex.BlazorPlate.Contracts.Consumers.General.Landings;
using LorraDex.BlazorPlate.Models;
using LorraDex.BlazorPlate.Models.General;
using LorraDex.BlazorPlate.Models.InventoryModule;
using LorraDex.BlazorPlate.Pages.General.CompnayInformation;
using LorraDex.BlazorPlate.Pages.General.KompasIntegrationPage;
using LorraDex.BlazorPlate.Pages.General.LandingPages.LandingComponent;
using LorraDex.BlazorPlate.Pages.General.LandingPages.UserRoleLandingComponent;
using LorraDex.BlazorPlate.Pages.General.SMSModule;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.Extensions.DependencyInjection;
using MudBlazor;

namespace LorraDex.App.Tests;

/// <summary>The general settings pages of a signed-up tenant, against the API stand-in.</summary>
[Collection("api")]
public class GeneralPagesTests(ApiFixture api)
{
    private async Task<BunitContext> Shop()
    {
        var context = api.NewContext();
        // Loose mode returns default values for JS calls that have not been set up, so MudBlazor's
        // interop needs no setup.
        context.JSInterop.Mode = JSRuntimeMode.Loose;
        await api.SignUpTenant(context);
        return context;
    }

    private static IRenderedComponent<MudDialogProvider> Dialogs(BunitContext context)
    {
        // The popover provider must be rendered as well, or the select menus inside dialogs cannot
        // open.
        context.Render<MudPopoverProvider>();
        return context.Render<MudDialogProvider>();
    }

    private static T Client<T>(BunitContext context) => context.Services.GetRequiredService<T>();

    [Fact]
    public async Task Company_details_and_logo_are_saved_and_read_back()
    {
        await using var shop = await Shop();
        var page = shop.Render<CompanyDetails>();
        // A new tenant's company name starts with "Butik", taken from the sign-up data.
        await page.WaitForAssertionAsync(() => Assert.StartsWith("Butik", page.Find("input").GetAttribute("value")));

        await page.Change(() => page.Find("input"), "Lund & Co");
        // Three bytes are uploaded through the InputFile component; the stored logo must be their
        // base64 text.
        await page.InvokeAsync(() => page.FindComponent<InputFile>().UploadFiles(InputFileContent.CreateFromBinary([1, 2, 3], "logo.png")));
        await page.WaitForAssertionAsync(() => Assert.Contains("logo.png", page.Markup));
        // The last button on the page is the save button; ClickAndAwait returns once its handler
        // has finished.
        await page.ClickAndAwait(() => page.FindAll("button")[^1]);

        var company = (await shop.Call((ICompanyInformationClient client) => client.GetCompanyInformation())).Data;
        Assert.Equal("Lund & Co", company.Name);
        Assert.Equal("AQID", company.Logo);
        page = shop.Render<CompanyDetails>();
        // A fresh render shows the stored logo as a JPEG data URI, even though the uploaded file
        // was named .png.
        await page.WaitForAssertionAsync(() => Assert.Equal("data:image/jpeg;base64,AQID", page.Find("img").GetAttribute("src")));

        // A save with no new file keeps the stored logo.
        await page.Change(() => page.Find("input"), "Lund & Sønner");
        await page.ClickAndAwait(() => page.FindAll("button")[^1]);
        Assert.Equal("data:image/jpeg;base64,AQID", page.Find("img").GetAttribute("src"));
    }

    [Fact]
    public async Task Sms_setting_is_created_on_the_first_save_and_updated_on_the_next_in_the_same_visit()
    {
        await using var shop = await Shop();
        // Settings are found by a module name and a sub-module name, so both reads fetch the same
        // record.
        Task<ResponseModel<Setting>> Stored() => shop.Call((ISettingClient settings) => settings.GetSettingByModuleAndSubModule("SMSIntegrationS", "UnitTel"));
        var page = shop.Render<SMSIntegration>();
        foreach (var (index, value) in new[] { (0, "butik"), (1, "hemmelig"), (2, "Butikken") })
            await page.Change(() => page.FindAll("input")[index], value);
        await page.Submit();
        var created = (await Stored()).Data;
        Assert.Equal(("butik", "hemmelig", "Butikken"), (created.Text1, created.Text2, created.Text3));

        await page.Change(() => page.Find("input"), "butik2");
        await page.Submit();
        var updated = (await Stored()).Data;
        // The unchanged Id proves the second save updated the record instead of creating another;
        // Text3 keeps its earlier value.
        Assert.Equal((created.Id, "butik2", "Butikken"), (updated.Id, updated.Text1, updated.Text3));
        page = shop.Render<SMSIntegration>();
        // A new render loads the stored value into the first field.
        await page.WaitForAssertionAsync(() => Assert.Equal("butik2", page.Find("input").GetAttribute("value")));
    }

    [Fact]
    public async Task Kompas_transfers_are_refused_until_the_integration_is_on_with_a_token()
    {
        await using var shop = await Shop();
        Task<ResponseModel<KompasIntegration>> Saved() => shop.Call((IKompasIntegrationClient kompas) => kompas.GetKompasIntegration());
        Task<ResponseModel<PagedList<Inventory>>> Items() => shop.Call((IInventoryClient inventory) => inventory.GetInventories(new FilterableQuery()));
        var snackbar = Client<ISnackbar>(shop);
        var page = shop.Render<KompasIntegrations>();
        // While the integration is off, the page shows a single input, the switch; the token field
        // appears only once it is on.
        await page.WaitForAssertionAsync(() => Assert.Single(page.FindAll("input")));

        await page.Click("Lager opdatering");
        await page.WaitForAssertionAsync(() => Assert.Contains(snackbar.ShownSnackbars, s => s.Message == "The Kompas integration is off or has no token."));
        // A refused transfer adds no inventory items.
        Assert.Empty((await Items()).Data.Items);

        await page.Change(() => page.Find("input"), true);
        await page.Submit();
        // Switching on without a token is refused with a message, and nothing is saved.
        await page.WaitForAssertionAsync(() => Assert.Contains(snackbar.ShownSnackbars, s => s.Message == "Kompas Token is required"));
        Assert.False((await Saved()).Data.IsKompasIntegration);

        await page.Change(() => page.FindAll("input")[1], "kompas-token");
        await page.Submit();
        var saved = (await Saved()).Data;
        Assert.True(saved.IsKompasIntegration);
        Assert.Equal("kompas-token", saved.KompasToken);

        await page.Click("Lager opdatering");
        await page.WaitForAssertionAsync(() => Assert.Contains(snackbar.ShownSnackbars, s => s.Message == "Varene er opdateret"));
        // With the switch on and a token saved, the transfer fills the tenant's inventory.
        Assert.NotEmpty((await Items()).Data.Items);
        // Five messages show at a time; the customer transfer's come after those.
        await page.InvokeAsync(snackbar.Clear);
        await page.Click("Kunde opdatering");
        await page.WaitForAssertionAsync(() => Assert.Contains(snackbar.ShownSnackbars, s => s.Message == "Kunder er opdateret"));
        Assert.NotEmpty((await shop.Call((ICustomerClient customers) => customers.GetCustomerList())).Data);
    }

    [Fact]
    public async Task Landing_page_is_created_edited_and_deleted()
    {
        await using var shop = await Shop();
        var dialogs = Dialogs(shop);
        var page = shop.Render<LandingPageList>();

        // The add button is found by its aria-label, since it has no text.
        await page.Click(() => page.Find("button[aria-label=upload]"));
        await dialogs.Change(() => dialogs.Find("input"), "/kasse");
        await dialogs.Change(() => dialogs.FindAll("input")[1], "Kassen");
        await dialogs.Click("Gem");
        // The new landing page is the only row in the table.
        await page.WaitForAssertionAsync(() => Assert.Contains("/kasse", page.Find("tbody tr").TextContent));

        await page.Click("Rediger");
        await dialogs.Change(() => dialogs.FindAll("input")[1], "Kasse 2");
        await dialogs.Click("Gem");
        await page.WaitForAssertionAsync(() => Assert.Contains("Kasse 2", page.Find("tbody tr").TextContent));

        await page.Click("Slet");
        await dialogs.Click(Resource.Delete);
        // No data cells are left in the table, and the client call confirms that the API holds no
        // landing pages.
        await page.WaitForAssertionAsync(() => Assert.Empty(page.FindAll("tbody tr td")));
        Assert.Empty((await shop.Call((ILandingClient landings) => landings.GetLandingPages())).Data);
    }

    [Fact]
    public async Task Role_landing_page_is_created_for_a_role_and_a_landing_page()
    {
        await using var shop = await Shop();
        // The landing page is created directly through the client, so only the role mapping goes
        // through the dialog.
        var landing = (await Client<ILandingClient>(shop).CreateLandingPage(new LandingPage { PageUrl = "/kasse", PageDescription = "Kassen" })).Data;
        var dialogs = Dialogs(shop);
        var page = shop.Render<UserRoleLandingList>();

        await page.Click(() => page.Find("button[aria-label=upload]"));
        await dialogs.WaitForAssertionAsync(() =>
        {
            Assert.NotEmpty(dialogs.FindComponents<MudSelectItem<int?>>());
            // A new tenant offers exactly these two roles, in this order.
            Assert.Equal(["Admin", "Full-Privileged-Officer"], dialogs.FindComponents<MudSelectItem<string>>().Select(item => item.Instance.Value));
        });
        // ValueChanged is invoked directly, which sets the value without opening the select's
        // menu.
        await dialogs.InvokeAsync(() => dialogs.FindComponent<MudSelect<string>>().Instance.ValueChanged.InvokeAsync("Full-Privileged-Officer"));
        await dialogs.InvokeAsync(() => dialogs.FindComponent<MudSelect<int?>>().Instance.ValueChanged.InvokeAsync(landing.Id));
        await dialogs.Click("Ok");
        await page.WaitForAssertionAsync(() => Assert.Matches("Full-Privileged-Officer.*/kasse", page.Find("tbody tr").TextContent));

        // Another role picked and then cancelled leaves the row as it was saved.
        await page.Click("Rediger");
        await dialogs.WaitForAssertionAsync(() => Assert.NotEmpty(dialogs.FindComponents<MudSelectItem<string>>()));
        await dialogs.InvokeAsync(() => dialogs.FindComponent<MudSelect<string>>().Instance.ValueChanged.InvokeAsync("Admin"));
        // The render count is noted first, so the check after Cancel cannot pass on markup from
        // before the dialog closed.
        var renders = page.RenderCount;
        await dialogs.Click("Cancel");
        await page.WaitForAssertionAsync(() =>
        {
            Assert.True(page.RenderCount > renders);
            Assert.Matches("Full-Privileged-Officer.*/kasse", page.Find("tbody tr").TextContent);
        });

        // The list shows the landing page's URL as it is now.
        landing.PageUrl = "/kasse-2";
        await shop.Call((ILandingClient landings) => landings.UpdateLandingPage(landing));
        page = shop.Render<UserRoleLandingList>();
        // A fresh render reads the landing page's current URL, not the one stored when the mapping
        // was saved.
        await page.WaitForAssertionAsync(() => Assert.Contains("/kasse-2", page.Find("tbody tr").TextContent));
    }
}

using LorraDex.AppResources;
using LorraDex.BlazorPlate.Consumers.CustomerModule;
using LorraDex.BlazorPlate.Consumers.General.Company;
using LorraDex.BlazorPlate.Consumers.General.Inventories;
using LorraDex.BlazorPlate.Consumers.General.Settings;
using LorraDex.BlazorPlate.Contracts.Consumers.General.KompasIntegrations;
using LorraDex.BlazorPlate.Contracts.Consumers.General.Landings;
using LorraDex.BlazorPlate.Models;
using LorraDex.BlazorPlate.Models.General;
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
        context.JSInterop.Mode = JSRuntimeMode.Loose;
        await api.SignUpTenant(context);
        return context;
    }

    private static IRenderedComponent<MudDialogProvider> Dialogs(BunitContext context)
    {
        context.Render<MudPopoverProvider>();
        return context.Render<MudDialogProvider>();
    }

    /// <summary>Clicks the last button with the text, once it is shown (dialogs open a render later).</summary>
    private static void Click<T>(IRenderedComponent<T> cut, string text) where T : Microsoft.AspNetCore.Components.IComponent
    {
        cut.WaitForState(() => cut.FindAll("button").Any(b => b.TextContent.Trim() == text));
        cut.FindAll("button").Last(b => b.TextContent.Trim() == text).Click();
    }

    private static T Client<T>(BunitContext context) => context.Services.GetRequiredService<T>();

    [Fact]
    public async Task Company_details_and_logo_are_saved_and_read_back()
    {
        await using var shop = await Shop();
        var page = shop.Render<CompanyDetails>();
        page.WaitForAssertion(() => Assert.StartsWith("Butik", page.Find("input").GetAttribute("value")));

        page.Find("input").Change("Lund & Co");
        page.FindComponent<InputFile>().UploadFiles(InputFileContent.CreateFromBinary([1, 2, 3], "logo.png"));
        await page.FindAll("button")[^1].ClickAsync(new());

        var company = (await Client<ICompanyInformationClient>(shop).GetCompanyInformation()).Data;
        Assert.Equal("Lund & Co", company.Name);
        Assert.Equal("AQID", company.Logo);
        page = shop.Render<CompanyDetails>();
        page.WaitForAssertion(() => Assert.Equal("data:image/jpeg;base64,AQID", page.Find("img").GetAttribute("src")));
    }

    [Fact]
    public async Task Sms_setting_is_created_on_the_first_save_and_updated_on_the_next_in_the_same_visit()
    {
        await using var shop = await Shop();
        var settings = Client<ISettingClient>(shop);
        var page = shop.Render<SMSIntegration>();
        foreach (var (index, value) in new[] { (0, "butik"), (1, "hemmelig"), (2, "Butikken") })
            page.FindAll("input")[index].Change(value);
        await page.Find("form").SubmitAsync();
        var created = (await settings.GetSettingByModuleAndSubModule("SMSIntegrationS", "UnitTel")).Data;
        Assert.Equal(("butik", "hemmelig", "Butikken"), (created.Text1, created.Text2, created.Text3));

        page.Find("input").Change("butik2");
        await page.Find("form").SubmitAsync();
        var updated = (await settings.GetSettingByModuleAndSubModule("SMSIntegrationS", "UnitTel")).Data;
        Assert.Equal((created.Id, "butik2", "Butikken"), (updated.Id, updated.Text1, updated.Text3));
        page = shop.Render<SMSIntegration>();
        page.WaitForAssertion(() => Assert.Equal("butik2", page.Find("input").GetAttribute("value")));
    }

    [Fact]
    public async Task Kompas_transfers_are_refused_until_the_integration_is_on_with_a_token()
    {
        await using var shop = await Shop();
        var kompas = Client<IKompasIntegrationClient>(shop);
        var inventory = Client<IInventoryClient>(shop);
        var snackbar = Client<ISnackbar>(shop);
        var page = shop.Render<KompasIntegrations>();
        page.WaitForAssertion(() => Assert.Single(page.FindAll("input")));

        Click(page, "Lager opdatering");
        page.WaitForAssertion(() => Assert.Contains(snackbar.ShownSnackbars, s => s.Message == "The Kompas integration is off or has no token."));
        Assert.Empty((await inventory.GetInventories(new FilterableQuery())).Data.Items);

        page.Find("input").Change(true);
        await page.Find("form").SubmitAsync();
        page.WaitForAssertion(() => Assert.Contains(Client<ISnackbar>(shop).ShownSnackbars, s => s.Message == "Kompas Token is required"));
        Assert.False((await kompas.GetKompasIntegration()).Data.IsKompasIntegration);

        page.FindAll("input")[1].Change("kompas-token");
        await page.Find("form").SubmitAsync();
        var saved = (await kompas.GetKompasIntegration()).Data;
        Assert.True(saved.IsKompasIntegration);
        Assert.Equal("kompas-token", saved.KompasToken);

        Click(page, "Lager opdatering");
        page.WaitForAssertion(() => Assert.Contains(snackbar.ShownSnackbars, s => s.Message == "Varene er opdateret"));
        Assert.NotEmpty((await inventory.GetInventories(new FilterableQuery())).Data.Items);
        // Five messages show at a time; the customer transfer's come after those.
        snackbar.Clear();
        Click(page, "Kunde opdatering");
        page.WaitForAssertion(() => Assert.Contains(snackbar.ShownSnackbars, s => s.Message == "Kunder er opdateret"));
        Assert.NotEmpty((await Client<ICustomerClient>(shop).GetCustomerList()).Data);
    }

    [Fact]
    public async Task Landing_page_is_created_edited_and_deleted()
    {
        await using var shop = await Shop();
        var dialogs = Dialogs(shop);
        var page = shop.Render<LandingPageList>();

        page.Find("button[aria-label=upload]").Click();
        dialogs.WaitForElement("input").Change("/kasse");
        dialogs.FindAll("input")[1].Change("Kassen");
        Click(dialogs, "Gem");
        page.WaitForAssertion(() => Assert.Contains("/kasse", page.Find("tbody tr").TextContent));

        Click(page, "Rediger");
        dialogs.WaitForElements("input")[1].Change("Kasse 2");
        Click(dialogs, "Gem");
        page.WaitForAssertion(() => Assert.Contains("Kasse 2", page.Find("tbody tr").TextContent));

        Click(page, "Slet");
        Click(dialogs, Resource.Delete);
        page.WaitForAssertion(() => Assert.Empty(page.FindAll("tbody tr td")));
        Assert.Empty((await Client<ILandingClient>(shop).GetLandingPages()).Data);
    }

    [Fact]
    public async Task Role_landing_page_is_created_for_a_role_and_a_landing_page()
    {
        await using var shop = await Shop();
        var landing = (await Client<ILandingClient>(shop).CreateLandingPage(new LandingPage { PageUrl = "/kasse", PageDescription = "Kassen" })).Data;
        var dialogs = Dialogs(shop);
        var page = shop.Render<UserRoleLandingList>();

        page.Find("button[aria-label=upload]").Click();
        dialogs.WaitForAssertion(() =>
        {
            Assert.NotEmpty(dialogs.FindComponents<MudSelectItem<int?>>());
            Assert.Equal(["Admin", "Full-Privileged-Officer"], dialogs.FindComponents<MudSelectItem<string>>().Select(item => item.Instance.Value));
        });
        await dialogs.InvokeAsync(() => dialogs.FindComponent<MudSelect<string>>().Instance.ValueChanged.InvokeAsync("Full-Privileged-Officer"));
        await dialogs.InvokeAsync(() => dialogs.FindComponent<MudSelect<int?>>().Instance.ValueChanged.InvokeAsync(landing.Id));
        Click(dialogs, "Ok");
        page.WaitForAssertion(() => Assert.Matches("Full-Privileged-Officer.*/kasse", page.Find("tbody tr").TextContent));

        // The list shows the landing page's URL as it is now.
        landing.PageUrl = "/kasse-2";
        await Client<ILandingClient>(shop).UpdateLandingPage(landing);
        page = shop.Render<UserRoleLandingList>();
        page.WaitForAssertion(() => Assert.Contains("/kasse-2", page.Find("tbody tr").TextContent));
    }
}

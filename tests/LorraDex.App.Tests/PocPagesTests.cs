/*
 * Drives the proof-of-concept pages and the report dialog in bUnit against the shared API fixture,
 * and checks both what they render and what the API then stores. Most tests build a context with
 * loose JS interop and sign up a tenant. They render the popover or dialog provider that MudBlazor
 * inputs and dialogs need, then type, submit or click and wait for the assertion to hold. Saved
 * data is read back through the same clients the app uses. Tests that change the culture restore
 * it in a finally block, so later tests in the collection see the original.
 */
using System.Globalization;
using Blazored.LocalStorage;
using LorraDex.AppResources;
using LorraDex.BlazorPlate.Contracts.Consumers;
using LorraDex.BlazorPlate.Enums;
using LorraDex.BlazorPlate.Features.POC.Applicants.Commands.CreateApplicant;
using LorraDex.BlazorPlate.Features.POC.Applicants.Commands.UpdateApplicant;
using LorraDex.BlazorPlate.Features.POC.Applicants.Queries.GetApplicantForEdit;
using LorraDex.BlazorPlate.Features.POC.Applicants.Queries.GetApplicants;
using LorraDex.BlazorPlate.Features.Reports.GetReportForEdit;
using LorraDex.BlazorPlate.Pages.POC.Army;
using LorraDex.BlazorPlate.Pages.POC.Authorization;
using LorraDex.BlazorPlate.Pages.POC.Authorization.ClientSideAuthorization;
using LorraDex.BlazorPlate.Pages.POC.Authorization.ServerSideAuthorization;
using LorraDex.BlazorPlate.Pages.POC.Localization;
using LorraDex.BlazorPlate.Pages.POC.Localization.Properties;
using LorraDex.BlazorPlate.Pages.Reporting;
using LorraDex.BlazorPlate.Shared;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Authorization;
using Microsoft.Extensions.DependencyInjection;
using MudBlazor;

namespace LorraDex.App.Tests;

/// <summary>The proof-of-concept pages (applicants, reference dialogs, localization) and the report dialog.</summary>
[Collection("api")]
public class PocPagesTests(ApiFixture api)
{
    private BunitContext NewContext()
    {
        var context = api.NewContext();
        // Loose mode lets JS calls with no set-up handler return default values instead of failing
        // the render.
        context.JSInterop.Mode = JSRuntimeMode.Loose;
        return context;
    }

    /// <summary>
    /// Reads one applicant back from the API by id, so a test sees what a save really wrote rather
    /// than what the page shows.
    /// </summary>
    private static async Task<ApplicantForEdit> Applicant(BunitContext context, string id) =>
        (await context.Call((IApplicantsClient applicants) => applicants.GetApplicant(new GetApplicantForEditQuery { Id = id }))).Payload;

    /// <summary>
    /// All the tenant's applicants, as the list query returns them with no filter set.
    /// </summary>
    private static async Task<List<ApplicantForEdit>> StoredApplicants(BunitContext context) =>
        (await context.Call((IApplicantsClient applicants) => applicants.GetApplicants(new GetApplicantsQuery()))).Payload.Applicants.Items;

    [Fact]
    public async Task An_applicant_under_18_is_refused_and_a_valid_one_is_saved_and_listed()
    {
        await using var context = NewContext();
        await api.SignUpTenant(context);
        var navigation = context.Services.GetRequiredService<NavigationManager>();
        // The popover provider must exist before the form renders, so its pickers have a host to
        // open in.
        context.Render<MudPopoverProvider>();
        // The nav menu offers seven links into the /poc/ pages.
        Assert.Equal(7, context.Render<NavMenu>().FindAll("a[href^='/poc/']").Count);
        var page = context.Render<AddApplicant>();

        // Typed into the form inputs in order: SSN, first name, last name, a birth date 17 years
        // back, height 180 and weight 81. The BMI works out as 81 / (1.80 × 1.80) = 81 / 3.24 =
        // 25.
        var values = new[] { "123456789", "Ole", "Hansen", DateTime.Today.AddYears(-17).ToShortDateString(), "180", "81" };
        // Index() pairs each value with its position, so the n-th value goes into the n-th input.
        foreach (var (index, value) in values.Index()) await page.Change(() => page.FindAll("form input")[index], value);
        // The read-only BMI follows height and weight as they are typed.
        await page.WaitForAssertionAsync(() => Assert.Equal(25m, decimal.Parse(page.FindAll("form input")[6].GetAttribute("value"))));
        // At 17 the applicant is under age, so this submit must be refused.
        await page.Submit();
        await page.WaitForAssertionAsync(() => Assert.Contains("The applicant must be at least 18 years old.", page.Find(".validation-errors").TextContent));
        // The refusal happens before anything reaches the API.
        Assert.Empty(await StoredApplicants(context));

        // Only the birth date changes, to 30 years back, which makes the form valid.
        await page.Change(() => page.FindAll("form input")[3], DateTime.Today.AddYears(-30).ToShortDateString());
        await page.Submit();

        // A successful save navigates to the server-side applicants list.
        await page.WaitForAssertionAsync(() => Assert.EndsWith("/poc/authorization/serverSideAuthorization/applicants", navigation.Uri));
        var saved = Assert.Single(await StoredApplicants(context));
        // The stored record keeps the SSN as a number and the BMI of 25 worked out from 180 cm and
        // 81 kg.
        Assert.Equal((123456789, DateTime.Today.AddYears(-30), 25.0m), (saved.Ssn, saved.DateOfBirth, saved.Bmi));
        var list = context.Render<Applicants>();
        // Each row links to the edit page for the saved id.
        await list.WaitForAssertionAsync(() => Assert.EndsWith($"/EditApplicant/{saved.Id}", list.Find("table a").GetAttribute("href")));
        Assert.Contains("Hansen", list.Find("table").TextContent);
    }

    [Fact]
    public async Task An_applicant_is_edited_and_saved_only_after_confirming()
    {
        await using var context = NewContext();
        await api.SignUpTenant(context);
        // Created straight through the client, so the edit page has a stored applicant to load.
        await context.Services.GetRequiredService<IApplicantsClient>().CreateApplicant(new CreateApplicantCommand
        {
            Ssn = 123456789, FirstName = "Ole", LastName = "Hansen", DateOfBirth = DateTime.Today.AddYears(-30), Height = 180, Weight = 81,
        });
        var id = Assert.Single(await StoredApplicants(context)).Id;
        var dialogs = context.Render<MudDialogProvider>();
        context.Render<MudPopoverProvider>();
        var page = context.Render<EditApplicant>(parameters => parameters.Add(edit => edit.ApplicantId, id));
        // Waits until the stored last name is shown before anything is edited, so the edit is made
        // to loaded data.
        await page.WaitForAssertionAsync(() => Assert.Equal("Hansen", page.FindAll("form input")[2].GetAttribute("value")));

        await page.Change(() => page.FindAll("form input")[2], "Jensen");
        await page.InvokeAsync(() => page.Find("form").Submit());
        // The first dialog button declines the save, so the stored last name stays "Hansen".
        await dialogs.Click(() => dialogs.FindAll(".mud-dialog-actions button")[0]);
        await dialogs.WaitForAssertionAsync(() => Assert.Empty(dialogs.FindAll(".mud-dialog")));
        Assert.Equal("Hansen", (await Applicant(context, id)).LastName);

        await page.InvokeAsync(() => page.Find("form").Submit());
        // The second button confirms. The save then goes through and the page moves on to the
        // client-side list.
        await dialogs.Click(() => dialogs.FindAll(".mud-dialog-actions button")[1]);

        await page.WaitForAssertionAsync(() => Assert.EndsWith("/poc/authorization/clientSideAuthorization/applicants",
            context.Services.GetRequiredService<NavigationManager>().Uri));
        Assert.Equal("Jensen", (await Applicant(context, id)).LastName);
    }

    [Fact]
    public async Task A_user_without_the_role_is_refused_the_edit_page()
    {
        await using var context = api.NewContext();
        context.JSInterop.Mode = JSRuntimeMode.Loose;
        // Test authorization with a signed-in user "clerk" who has only the Clerk role.
        var authorization = context.AddAuthorization();
        authorization.SetAuthorized("clerk");
        authorization.SetRoles("Clerk");

        // Route data as the router would build it for /EditApplicant/1. Rendering it through
        // AuthorizeRouteView applies the page's authorization rules.
        var route = new RouteData(typeof(EditApplicant), new Dictionary<string, object> { [nameof(EditApplicant.ApplicantId)] = "1" });
        var view = context.Render<CascadingAuthenticationState>(state => state.AddChildContent<AuthorizeRouteView>(
            routeView => routeView.Add(v => v.RouteData, route)));

        await view.WaitForAssertionAsync(() =>
        {
            // The edit form must not render at all, not merely stay empty.
            Assert.Contains("Not authorized", view.Markup);
            Assert.Empty(view.FindAll("form"));
        });
    }

    /// <summary>Opens a dialog through the app's dialog service, rendered by a MudDialogProvider.</summary>
    private static async Task<(IRenderedComponent<MudDialogProvider> Provider, IDialogReference Dialog)> Show<TDialog>(
        BunitContext context, DialogParameters parameters = null) where TDialog : IComponent
    {
        // The provider has to be rendered first, since ShowAsync puts the dialog into it.
        var provider = context.Render<MudDialogProvider>();
        IDialogReference dialog = null;
        // ShowAsync runs on the renderer's dispatcher, and the reference is captured inside the
        // lambda. It is returned with the provider so a test can find the dialog's inputs and
        // await its result.
        await provider.InvokeAsync(async () =>
            dialog = await context.Services.GetRequiredService<IDialogService>().ShowAsync<TDialog>("", parameters ?? new DialogParameters()));
        return (provider, dialog);
    }

    private static async Task Type(IRenderedComponent<MudDialogProvider> provider, params string[] values)
    {
        // Fills the dialog's inputs in document order, one value per input.
        foreach (var (index, value) in values.Index()) await provider.Change(() => provider.FindAll("input")[index], value);
    }

    [Fact]
    public async Task The_add_reference_dialog_refuses_empty_fields_and_returns_what_was_typed_with_a_new_id()
    {
        await using var context = NewContext();
        var (provider, dialog) = await Show<AddApplicantReferenceFormDialog>(context);

        // An empty submit shows a validation message and leaves the dialog open.
        await provider.Submit();
        await provider.WaitForAssertionAsync(() => Assert.Contains("'Job Title' must not be empty.", provider.Find(".validation-errors").TextContent));
        // A dialog that stays open has a result that is not yet completed.
        Assert.False(dialog.Result.IsCompleted);

        // Name, job title and phone, in input order.
        await Type(provider, "Ann Berg", "Sergeant", "+45 1234 5678");
        await provider.Submit();
        var reference = Assert.IsType<ReferenceItemForAdd>((await dialog.Result).Data);
        Assert.Equal(("Ann Berg", "Sergeant", "+45 1234 5678"), (reference.Name, reference.JobTitle, reference.Phone));
        // The new reference gets its id as a newly made Guid string.
        Assert.True(Guid.TryParse(reference.Id, out _));
    }

    [Fact]
    public async Task The_edit_reference_dialog_returns_the_edited_reference()
    {
        await using var context = NewContext();
        // The dialog opens on an existing reference, whose fields the typed values overwrite.
        var (provider, dialog) = await Show<EditApplicantReferenceFormDialog>(context, new DialogParameters
        {
            [nameof(EditApplicantReferenceFormDialog.ReferenceItemForEdit)] = new ReferenceItemForEdit { Name = "Ann Berg", JobTitle = "Sergeant", Phone = "1" },
        });

        await Type(provider, "Ann Holm", "Captain", "+45 8765 4321");
        await provider.Submit();
        var reference = Assert.IsType<ReferenceItemForEdit>((await dialog.Result).Data);
        Assert.Equal(("Ann Holm", "Captain", "+45 8765 4321"), (reference.Name, reference.JobTitle, reference.Phone));
    }

    [Fact]
    public async Task Each_localization_page_shows_the_current_culture_s_values()
    {
        // Both cultures are saved so the finally block can put them back.
        var (culture, uiCulture) = (CultureInfo.CurrentCulture, CultureInfo.CurrentUICulture);
        // Danish is set for formatting and for UI resources alike.
        CultureInfo.CurrentCulture = CultureInfo.CurrentUICulture = new CultureInfo("da-DK");
        try
        {
            await using var context = NewContext();
            context.Render<MudPopoverProvider>();
            var danish = CultureInfo.CurrentUICulture;

            // The culture info table shows the culture's native name and its currency symbol.
            var info = context.Render<CurrentCultureInfo>().Find("table").TextContent;
            Assert.Contains(danish.NativeName, info);
            Assert.Contains(danish.NumberFormat.CurrencySymbol, info);
            // The date format page lists the month names joined with ", ".
            Assert.Contains(string.Join(", ", danish.DateTimeFormat.MonthNames),
                context.Render<CurrentCultureDateTimeFormat>().Find("table").TextContent);
            Assert.Contains(TimeZoneInfo.Local.DisplayName, context.Render<CurrentCultureTimeZoneInfo>().Find("table").TextContent);

            // The Resources page shows localized text and a screenshot on each tab.
            var resources = context.Render<Resources>();
            Assert.Contains(Resource.Lorem, resources.Find(".mud-tabs-panels").TextContent);
            var screenshots = new List<string> { resources.Find(".mud-tabs-panels img").GetAttribute("src") };
            // Switching to the second tab must bring up the "Ispum" resource text.
            await resources.Click(() => resources.FindAll(".mud-tab")[1]);
            await resources.WaitForAssertionAsync(() => Assert.Contains(Resource.ResourceManager.GetString("Ispum"), resources.Find(".mud-tabs-panels").TextContent));
            screenshots.Add(resources.Find(".mud-tabs-panels img").GetAttribute("src"));
            // Each screenshot the page shows is in the app's wwwroot.
            Assert.All(screenshots.Distinct(), src => Assert.True(File.Exists(Path.Combine(AppContext.BaseDirectory, "../../../../../src/wwwroot" + src)), src));
        }
        finally
        {
            (CultureInfo.CurrentCulture, CultureInfo.CurrentUICulture) = (culture, uiCulture);
        }
    }

    [Fact]
    public async Task The_language_switcher_stores_the_chosen_culture_and_the_start_applies_it()
    {
        await using var context = NewContext();
        var provider = context.Render<MudPopoverProvider>();
        var switcher = context.Render<LanguageSwitcher>();
        // Opens the switcher's menu, which renders into the popover provider.
        await switcher.Click(() => switcher.Find("button"));
        await provider.Click(() => provider.FindAll(".mud-list-item").Single(item => item.TextContent.Contains("dansk (Danmark)")));

        // The bUnit navigation manager records its history. The latest entry must force a full
        // reload so the new culture takes effect.
        var navigation = (Bunit.TestDoubles.BunitNavigationManager)context.Services.GetRequiredService<NavigationManager>();
        await provider.WaitForAssertionAsync(() => Assert.True(navigation.History.First().Options.ForceLoad));
        // The chosen culture name is kept in local storage under CultureKey.
        Assert.Equal("da-DK", await context.Call((ILocalStorageService storage) => storage.GetItemAsync<string>(LanguageSwitcher.CultureKey).AsTask()));
        // The default thread cultures are process-wide, so they are saved here and restored in the
        // finally block.
        var (culture, uiCulture) = (CultureInfo.DefaultThreadCurrentCulture, CultureInfo.DefaultThreadCurrentUICulture);
        try
        {
            // ApplyStoredCulture reads the stored name back and sets both defaults from it.
            await context.Call((ILocalStorageService storage) => LanguageSwitcher.ApplyStoredCulture(storage));
            Assert.Equal(("da-DK", "da-DK"), (CultureInfo.DefaultThreadCurrentCulture.Name, CultureInfo.DefaultThreadCurrentUICulture.Name));
        }
        finally
        {
            (CultureInfo.DefaultThreadCurrentCulture, CultureInfo.DefaultThreadCurrentUICulture) = (culture, uiCulture);
        }
    }

    [Fact]
    public async Task The_report_dialog_shows_the_report_and_downloads_its_pdf()
    {
        await using var context = NewContext();
        // A completed report whose file the dialog can offer for download.
        var report = new ReportForEdit { Title = "Sales", FileName = "sales-2026", FileUri = "http://127.0.0.1:5080/files/sales-2026", Status = ReportStatus.Completed };
        var (provider, _) = await Show<ViewReportDialog>(context, new DialogParameters { [nameof(ViewReportDialog.ReportForEdit)] = report });

        // The dialog shows the status as the localized "Completed" text in one of its input
        // values.
        await provider.WaitForAssertionAsync(() => Assert.Contains(Resource.Completed, provider.FindAll("input").Select(input => input.GetAttribute("value"))));
        // ClickAndAwait waits for the click handler's task to finish before the JS call is
        // checked.
        await provider.ClickAndAwait(() => provider.FindAll("button").First(button => button.TextContent.Contains(Resource.Download)));
        // VerifyInvoke finds the recorded triggerFileDownload call and returns it, with its
        // arguments.
        var download = await provider.InvokeAsync(() => context.JSInterop.VerifyInvoke("triggerFileDownload"));
        // The download gets the file name with ".pdf" added, and the report's URI.
        Assert.Equal(["sales-2026.pdf", report.FileUri], download.Arguments);
    }
}

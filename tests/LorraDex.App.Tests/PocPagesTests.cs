using System.Globalization;
using LorraDex.AppResources;
using LorraDex.BlazorPlate.Enums;
using LorraDex.BlazorPlate.Features.POC.Applicants.Commands.CreateApplicant;
using LorraDex.BlazorPlate.Features.POC.Applicants.Commands.UpdateApplicant;
using LorraDex.BlazorPlate.Features.Reports.GetReportForEdit;
using LorraDex.BlazorPlate.Pages.POC.Army;
using LorraDex.BlazorPlate.Pages.POC.Localization;
using LorraDex.BlazorPlate.Pages.POC.Localization.Properties;
using LorraDex.BlazorPlate.Pages.Reporting;
using Microsoft.AspNetCore.Components;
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
        context.JSInterop.Mode = JSRuntimeMode.Loose;
        return context;
    }

    /// <summary>Opens a dialog through the app's dialog service, rendered by a MudDialogProvider.</summary>
    private static async Task<(IRenderedComponent<MudDialogProvider> Provider, IDialogReference Dialog)> Show<TDialog>(
        BunitContext context, DialogParameters parameters = null) where TDialog : IComponent
    {
        var provider = context.Render<MudDialogProvider>();
        IDialogReference dialog = null;
        await provider.InvokeAsync(async () =>
            dialog = await context.Services.GetRequiredService<IDialogService>().ShowAsync<TDialog>("", parameters ?? new DialogParameters()));
        return (provider, dialog);
    }

    private static void Type(IRenderedComponent<MudDialogProvider> provider, params string[] values)
    {
        for (var i = 0; i < values.Length; i++) provider.FindAll("input")[i].Change(values[i]);
    }

    [Fact]
    public async Task The_add_reference_dialog_refuses_empty_fields_and_returns_what_was_typed_with_a_new_id()
    {
        await using var context = NewContext();
        var (provider, dialog) = await Show<AddApplicantReferenceFormDialog>(context);

        provider.Find("form").Submit();
        Assert.Contains("'Job Title' must not be empty.", provider.Find(".validation-errors").TextContent);
        Assert.False(dialog.Result.IsCompleted);

        Type(provider, "Ann Berg", "Sergeant", "+45 1234 5678");
        provider.Find("form").Submit();
        var reference = Assert.IsType<ReferenceItemForAdd>((await dialog.Result).Data);
        Assert.Equal(("Ann Berg", "Sergeant", "+45 1234 5678"), (reference.Name, reference.JobTitle, reference.Phone));
        Assert.True(Guid.TryParse(reference.Id, out _));
    }

    [Fact]
    public async Task The_edit_reference_dialog_returns_the_edited_reference()
    {
        await using var context = NewContext();
        var (provider, dialog) = await Show<EditApplicantReferenceFormDialog>(context, new DialogParameters
        {
            [nameof(EditApplicantReferenceFormDialog.ReferenceItemForEdit)] = new ReferenceItemForEdit { Name = "Ann Berg", JobTitle = "Sergeant", Phone = "1" },
        });

        Type(provider, "Ann Holm", "Captain", "+45 8765 4321");
        provider.Find("form").Submit();
        var reference = Assert.IsType<ReferenceItemForEdit>((await dialog.Result).Data);
        Assert.Equal(("Ann Holm", "Captain", "+45 8765 4321"), (reference.Name, reference.JobTitle, reference.Phone));
    }

    [Fact]
    public async Task Each_localization_page_shows_the_current_culture_s_values()
    {
        var (culture, uiCulture) = (CultureInfo.CurrentCulture, CultureInfo.CurrentUICulture);
        CultureInfo.CurrentCulture = CultureInfo.CurrentUICulture = new CultureInfo("da-DK");
        try
        {
            await using var context = NewContext();
            context.Render<MudPopoverProvider>();
            var danish = CultureInfo.CurrentUICulture;

            var info = context.Render<CurrentCultureInfo>().Find("table").TextContent;
            Assert.Contains(danish.NativeName, info);
            Assert.Contains(danish.NumberFormat.CurrencySymbol, info);
            Assert.Contains(string.Join(", ", danish.DateTimeFormat.MonthNames),
                context.Render<CurrentCultureDateTimeFormat>().Find("table").TextContent);
            Assert.Contains(TimeZoneInfo.Local.DisplayName, context.Render<CurrentCultureTimeZoneInfo>().Find("table").TextContent);

            var resources = context.Render<Resources>();
            Assert.Contains(Resource.Lorem, resources.Find(".mud-tabs-panels").TextContent);
            resources.FindAll(".mud-tab")[1].Click();
            Assert.Contains(Resource.ResourceManager.GetString("Ispum"), resources.Find(".mud-tabs-panels").TextContent);
        }
        finally
        {
            (CultureInfo.CurrentCulture, CultureInfo.CurrentUICulture) = (culture, uiCulture);
        }
    }

    [Fact]
    public async Task The_report_dialog_shows_the_report_and_downloads_its_pdf()
    {
        await using var context = NewContext();
        var report = new ReportForEdit { Title = "Sales", FileName = "sales-2026", FileUri = "http://127.0.0.1:5080/files/sales-2026", Status = ReportStatus.Completed };
        var (provider, _) = await Show<ViewReportDialog>(context, new DialogParameters { [nameof(ViewReportDialog.ReportForEdit)] = report });

        Assert.Contains(Resource.Completed, provider.FindAll("input").Select(input => input.GetAttribute("value")));
        provider.FindAll("button").First(button => button.TextContent.Contains(Resource.Download)).Click();
        var download = context.JSInterop.VerifyInvoke("triggerFileDownload");
        Assert.Equal(["sales-2026.pdf", report.FileUri], download.Arguments);
    }
}

/*
 * Lets the user pick a date, loads the active main register for that date, and stops it on
 * request. OnInitializedAsync and StartDateChanged both feed the selected date into
 * GetActiveMainRegister, which replaces the shared MainRegister field with the server's copy.
 * StopRegister sends that same object back to the server. On success it clears the locally stored
 * register and builds a sales report from company details and that day's transaction logs. The
 * report is then handed to the viewer.
 */
using Blazored.LocalStorage;
using Blazored.Toast.Services;
using Microsoft.AspNetCore.Components;
using LorraDex.BlazorPlate.Consumers.SellaFen.MainResgisters;
using LorraDex.BlazorPlate.Models.SellaFen;
using LorraDex.BlazorPlate.Consumers.General.Company;
using LorraDex.BlazorPlate.Pages.Modules.Shared;
using LorraDex.BlazorPlate.Pages.Modules.SellaFen.Reports.TodaySales;
using DevExpress.Blazor;
using DevExpress.DataAccess.ObjectBinding;
using DevExpress.Blazor.Reporting;
using LorraDex.BlazorPlate.Consumers.SellaFen.TransactionLog;

namespace LorraDex.BlazorPlate.Pages.Modules.SellaFen.Main;

[Route("/registerstop")]
public partial class RegisterStop : ComponentBase
{
    [Inject] private IMainRegisterClient MainRegisterClient { get; set; } = null!;
    [Inject] private IToastService ToastService { get; set; } = null!;
    [Inject] private ILocalStorageService LocalStorageService { get; set; } = null!;
    [Inject] private ICompanyInformationClient CompanyInformationClient { get; set; } = null!;
    [Inject] private ITransactionLogClient TransactionLogClient { get; set; } = null!;

    [Inject] private Services.LoadingService LoadingService { get; set; } = null!;

    private string CalculatetAmount = string.Empty;
    private string CountetAmount = string.Empty;
    private MainRegister MainRegister = new MainRegister();

    private bool ReportViewer = false;
    private string ReportName = "";

    private bool IsPrint = false;
    private DevExpress.XtraReports.UI.XtraReport Report = new DevExpress.XtraReports.UI.XtraReport();
    private DxReportViewer Viewer { get; set; } = null!;
    protected override async Task OnInitializedAsync()
    {
        // Seeding the date with the current time makes the first load ask for today's active
        // register.
        MainRegister.StartDate = DateTime.Now;

        await GetActiveMainRegister();
    }

    private async Task GetActiveMainRegister()
    {
        // The whole model is replaced with the server's copy, so its amounts and date come from
        // the server. A failed lookup leaves the previous register in place without any message.
        if (MainRegister.StartDate != null)
        {
            var result = await MainRegisterClient.GetActiveRegister(MainRegister);

            if (result.Success)
            {
                MainRegister = result.Data;
            }
        }
    }

    private async Task StartDateChanged(DateTime? newValue)
    {
        // A cleared date picker passes null, which is ignored, so the last date and its register
        // stay selected.
        if (newValue != null)
        {
            MainRegister.StartDate = newValue;

            await GetActiveMainRegister();
        }
    }

    private async Task StopRegister()
    {
        try
        {
            // Stopping needs a positive remaining amount and a date. A null register makes the
            // lifted comparison false, so the validation error is shown instead of throwing.
            if (MainRegister?.RemainingAmount > 0 && MainRegister.StartDate != null)
            {
                LoadingService.IsLoading = true;

                var result = await MainRegisterClient.StopRegister(MainRegister);

                if (result.Success)
                {
                    // Clear the main register from local storage.
                    await LocalStorageService.RemoveItemAsync("MainRegister");

                    ToastService.ShowSuccess("Register stopped successfully");

                    // Get Company Info for print. //
                    var companyInfo = await CompanyInformationClient.GetCompanyInformation();

                    // By this point the register has already been stopped on the server. This
                    // early return only skips the report and turns the loading indicator off.
                    if (companyInfo.Success == false)
                    {
                        ToastService.ShowError("Ordren er oprettet. Noget gik galt under udskrift.");
                        LoadingService.IsLoading = false;
                        return;
                    }

                    var info = companyInfo.Data;

                    var reportModel = new TodaySalesReportModel()
                    {
                        CompanyName = info.Name,
                        CVR = info.CVR,
                        Address = info.Address,
                        City = info.City,
                        Zip = info.Zip,
                        Logo = info.Logo
                    };

                    // Get TransationLogs for the report. //
                    var todayTransationLogs = await TransactionLogClient.GetTransationLogsByDate((DateTime)MainRegister.StartDate);

                    // Set Report Model. //
                    if (todayTransationLogs.Success)
                    {
                        reportModel.TransationLogs = todayTransationLogs.Data;
                    }
                    else
                    {
                        // The report is still built, with company details only, so the error says
                        // that its sales are missing.
                        ToastService.ShowError(todayTransationLogs.Message);
                    }

                    // The name given to the source is the one the report's bindings can look up.
                    // Fill loads the model's data into the source before it is attached to the
                    // report.
                    var reportDataSource = new ObjectDataSource(); // Create an ObjectDataSource.
                    reportDataSource.Name = "TodaySalesReportModel";
                    reportDataSource.DataSource = reportModel;
                    reportDataSource.Fill();

                    var report = new TodaySalesReport();
                    report.DataSource = reportDataSource;


                    // Set report margins
                    report.Margins.Left = 20;
                    // All margins and the page size are in the report's own measurement units. The
                    // 600 by 800 size describes a narrow, receipt-like page.
                    report.Margins.Right = 20;
                    report.Margins.Top = 20;
                    report.Margins.Bottom = 20;

                    // Set report page size
                    report.PageSize = new System.Drawing.Size(600, 800);

                    // Creating the document before assignment gives the viewer finished pages
                    // rather than an empty report.
                    report.CreateDocument();

                    Report = report;

                    IsPrint = true;
                    // Setting IsPrint and requesting a render happen before the viewer's tabs are
                    // configured.
                    StateHasChanged();

                    // Hiding the Export, Search and Print tabs leaves the viewer showing only the
                    // generated report.
                    Viewer.TabPanelModel[DevExpress.Blazor.Reporting.Models.TabContentKind.Export].Visible = false;
                    Viewer.TabPanelModel[DevExpress.Blazor.Reporting.Models.TabContentKind.Search].Visible = false;
                    Viewer.TabPanelModel[DevExpress.Blazor.Reporting.Models.TabContentKind.Print].Visible = false;


                }
                else
                {
                    ToastService.ShowError(result.Message);
                }

                // The loading flag is reset here for both a successful stop and a stop the server
                // rejected.
                LoadingService.IsLoading = false;
            }
            else
            {
                ToastService.ShowError("Indtast venligst et optalt beløb og vælg en dato for optælling.");
            }
        }
        catch (Exception)
        {
            // The loading indicator is cleared before the exception is rethrown, so a failed call
            // does not leave the page stuck loading.
            LoadingService.IsLoading = false;
            throw;
        }

    }
}

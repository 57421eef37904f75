/*
 * Code-behind for a MudBlazor dialog that shows the report it is given, starts report file
 * downloads through JavaScript interop and closes with an Ok result.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.JSInterop;
using MudBlazor;
using LorraDex.BlazorPlate.Features.Reports.GetReportForEdit;

namespace LorraDex.BlazorPlate.Pages.Reporting;
public partial class ViewReportDialog
{
    [Inject]
    private IJSRuntime Js { get; set; } = null!;

    [CascadingParameter]
    private MudDialogInstance MudDialog { get; set; } = null!;

    [Parameter]
    public ReportForEdit ReportForEdit { get; set; } = new();

    private async Task DownloadReport(string reportFileName, string reportFileUri)
    {
        // Because the string array binds as the params argument array, the JavaScript function
        // receives the name and URI as two separate arguments.
        await Js.InvokeVoidAsync("triggerFileDownload", new[] { reportFileName, reportFileUri });
    }

    private void Close()
    {
        // Ok(true) tells the caller this was a normal close rather than a cancel.
        MudDialog.Close(DialogResult.Ok(true));
    }
}

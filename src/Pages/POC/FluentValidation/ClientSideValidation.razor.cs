/*
 * Blazor page code that adds an applicant: on load it sets the breadcrumb trail and seeds the date
 * of birth, and on submit it sends the command through the applicants client. A success shows the
 * returned message and resets the form, while a failure sends the API errors both to the form
 * fields and to snackbar messages.
 */
using Blazored.FluentValidation;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Routing;
using MudBlazor;
using LorraDex.AppResources;
using LorraDex.BlazorPlate.Contracts.Consumers;
using LorraDex.BlazorPlate.Features.POC.Applicants.Commands.CreateApplicant;
using LorraDex.BlazorPlate.Helpers;
using LorraDex.BlazorPlate.Providers;
using LorraDex.BlazorPlate.Services;

namespace LorraDex.BlazorPlate.Pages.POC.FluentValidation;

[Route("/poc/fluentValidation/ClientSideValidation")]
public partial class ClientSideValidation
{
    /// <summary>
    /// Form model; on success it is swapped for a new instance rather than cleared field by field.
    /// </summary>
    private CreateApplicantCommand CreateApplicantCommand { get; set; } = new();

    [Inject]
    private SnackbarApiExceptionProvider SnackbarApiExceptionProvider { get; set; } = null!;
    [Inject]
    private ISnackbar Snackbar { get; set; } = null!;
    [Inject]
    private IApplicantsClient ApplicantsClient { get; set; } = null!;
    [Inject]
    private IBreadcrumbService BreadcrumbService { get; set; } = null!;

    /// <summary>
    /// Not marked for injection, so it must hold an instance before a failed submit reaches its
    /// use.
    /// </summary>
    private EditContextApiExceptionFallback EditContextApiExceptionFallback { get; set; } = null!;
    private bool IsTipsOpen { get; set; }

    protected override void OnInitialized()
    {
        // Only Home links anywhere; the other items pass true as MudBlazor's disabled flag and use
        // "#".
        BreadcrumbService.SetBreadcrumbItems(new List<BreadcrumbItem>()
        {
            new BreadcrumbItem(Resource.Home, "/"),
            new BreadcrumbItem(Resource.Proof_of_Concepts, "#", true),
            new BreadcrumbItem(Resource.Fluent_Validation, "#", true),
            new BreadcrumbItem(Resource.Client_Side_Validation, "#", true),
            new BreadcrumbItem(Resource.Add_Applicant, "#", true)
        });

        // Defaults the birth date to exactly 18 years before the current local time.
        CreateApplicantCommand.DateOfBirth = DateTime.Now.AddYears(-18);
    }

    private void TipsToggle() => IsTipsOpen = !IsTipsOpen;

    private async Task SubmitForm()
    {
        var response = await ApplicantsClient.CreateApplicant(CreateApplicantCommand);

        // Failure path puts API errors on the fields and in snackbars.
        if (response.IsSuccessStatusCode)
        {
            Snackbar.Add(response.Payload.SuccessMessage, Severity.Success);
            // Replacing the bound command resets the form to blank fields; DateOfBirth is seeded
            // again with the 18-years-ago value set on load.
            CreateApplicantCommand = new CreateApplicantCommand();
            CreateApplicantCommand.DateOfBirth = DateTime.Now.AddYears(-18);
        }
        else
        {
            EditContextApiExceptionFallback.PopulateFormErrors(response.ApiErrorResponse);
            SnackbarApiExceptionProvider.ShowErrors(response.ApiErrorResponse);
        }
    }
}

/*
 * Page for adding an applicant, which fills one create command from its form and sends it through
 * the applicants client. On start it sets the breadcrumb trail and presets the date of birth. On a
 * successful submit it shows the server's message and returns to the applicant list. On failure it
 * maps the API error response onto the form's fields and also shows it as snackbar errors.
 */
using Blazored.FluentValidation;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using MudBlazor;
using LorraDex.AppResources;
using LorraDex.BlazorPlate.Contracts.Consumers;
using LorraDex.BlazorPlate.Features.POC.Applicants.Commands.CreateApplicant;
using LorraDex.BlazorPlate.Helpers;
using LorraDex.BlazorPlate.Providers;
using LorraDex.BlazorPlate.Services;

namespace LorraDex.BlazorPlate.Pages.POC.Authorization.ServerSideAuthorization
{
    [Route("/poc/authorization/serverSideAuthorization/AddApplicant")]
    public partial class AddApplicant
    {
        [Inject] SnackbarApiExceptionProvider SnackbarApiExceptionProvider { get; set; } = default!;
        [Inject] NavigationManager NavigationManager { get; set; } = default!;
        [Inject] ISnackbar Snackbar { get; set; } = default!;
        [Inject] IApplicantsClient ApplicantsClient { get; set; } = default!;
        [Inject] IBreadcrumbService BreadcrumbService { get; set; } = default!;

        /// <summary>
        /// Not injected, so it must hold an instance before a failed submission calls
        /// PopulateFormErrors.
        /// </summary>
        EditContextApiExceptionFallback EditContextApiExceptionFallback { get; set; } = default!;

        protected override void OnInitialized()
        {
            BreadcrumbService.SetBreadcrumbItems(new List<BreadcrumbItem>
            {
                new BreadcrumbItem(Resource.Home, href: "/" , false),
                new BreadcrumbItem(Resource.Proof_of_Concepts, href: "#", true),
                new BreadcrumbItem(Resource.Authorization, href: "#" , true),
                new BreadcrumbItem(Resource.Server_Side_Authorization, href: "#" , true),
                new BreadcrumbItem(Resource.Applicants, href:"/poc/authorization/serverSideAuthorization/applicants", false),
                new BreadcrumbItem(Resource.Add_Applicant, href: "#" , true)
            });
            // Starts the date of birth at this moment minus eighteen years, so the form opens on
            // an adult age.
            CreateApplicantCommand.DateOfBirth = DateTime.Now.AddYears(-18);
        }

        /// <summary>
        /// One command serves the page's whole life; its initializer runs before OnInitialized
        /// writes DateOfBirth.
        /// </summary>
        CreateApplicantCommand CreateApplicantCommand { get; } = new();

        async Task SubmitForm()
        {
            var response = await ApplicantsClient.CreateApplicant(CreateApplicantCommand);
            if (response.IsSuccessStatusCode)
            {
                // The null-forgiving operator assumes every success response carries a payload.
                Snackbar.Add(response.Payload!.SuccessMessage, Severity.Success);
                NavigationManager.NavigateTo("poc/authorization/serverSideAuthorization/applicants");
            }
            else
            {
                // Field errors are set on the form first, then the same response is shown as
                // snackbar messages.
                EditContextApiExceptionFallback.PopulateFormErrors(response.ApiErrorResponse);
                SnackbarApiExceptionProvider.ShowErrors(response.ApiErrorResponse);
            }
        }
    }
}

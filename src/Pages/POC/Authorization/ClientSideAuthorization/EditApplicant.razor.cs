/*
 * Loads one applicant by the id in the route, lets an Admin or Full-Privileged-Officer edit it,
 * and saves the changes after a confirmation dialog. OnInitializedAsync sets the breadcrumb trail
 * and fills ApplicantForEditVm from the API. SubmitForm copies that model into
 * UpdateApplicantCommand and sends it. On success it shows the server's message and returns to the
 * applicants list; on failure the errors go to both the form fields and the snackbar. CS1591, the
 * missing XML comment warning, is switched off for the class.
 */
#pragma warning disable CS1591
namespace LorraDex.BlazorPlate.Pages.POC.Authorization.ClientSideAuthorization
{
    using Blazored.FluentValidation;
    using Microsoft.AspNetCore.Authorization;
    using Features.POC.Applicants.Commands.UpdateApplicant;
    using Features.POC.Applicants.Queries.GetApplicantForEdit;
    using Blazored.Toast;
    using Blazored.Toast.Services;
    using Contracts.Consumers;
    using Helpers;
    using Microsoft.AspNetCore.Components;
    using Microsoft.AspNetCore.Components.Authorization;
    using Microsoft.AspNetCore.Components.Forms;
    using Microsoft.AspNetCore.Http.Connections;
    using Microsoft.AspNetCore.SignalR.Client;
    using Microsoft.Extensions.Configuration;
    using Models;
    using MudBlazor;
    using FluentValidation;
    using Services;
    using System;
    using System.Collections.Generic;
    using System.Threading.Tasks;
    using Shared.Dialog;
    using Microsoft.Extensions.Localization;
    using AppResources;

    [Authorize(Roles = "Admin,Full-Privileged-Officer")]
    [Route("/poc/authorization/clientSideAuthorization/EditApplicant/{applicantId}")]
    public partial class EditApplicant
    {
        /// <summary>
        /// Filled from the {applicantId} route segment and sent unchanged as the query Id.
        /// </summary>
        [Parameter] public string? ApplicantId { get; set; }
        [Inject] private Providers.SnackbarApiExceptionProvider SnackbarApiExceptionProvider { get; set; } = null!;
        [Inject] private NavigationManager NavigationManager { get; set; } = null!;
        [Inject] private IDialogService DialogService { get; set; } = null!;
        [Inject] private ISnackbar Snackbar { get; set; } = null!;
        [Inject] private IBreadcrumbService BreadcrumbService { get; set; } = null!;
        [Inject] private IApplicantsClient ApplicantsClient { get; set; } = null!;

        /// <summary>
        /// Not injected and starts as null, so it has to be assigned before a failed update reaches
        /// PopulateFormErrors.
        /// </summary>
        private EditContextApiExceptionFallback EditContextApiExceptionFallback { get; set; } = null!;
        /// <summary>
        /// Starts as an empty instance, so it is not null while the load is pending or after a
        /// failed load.
        /// </summary>
        private ApplicantForEdit ApplicantForEditVm { get; set; } = new();
        /// <summary>
        /// Rebuilt on every confirmed submit, so it holds only the last values sent.
        /// </summary>
        private UpdateApplicantCommand UpdateApplicantCommand { get; set; } = null!;

        protected override async Task OnInitializedAsync()
        {
            BreadcrumbService.SetBreadcrumbItems(new List<BreadcrumbItem>
            {
                new(Resource.Home, href: "/"),
                new(Resource.Proof_of_Concepts, href: "#", disabled: true),
                new(Resource.Authorization, href: "#", disabled: true),
                new(Resource.Client_Side_Authorization, href: "#", disabled: true),
                new(Resource.Applicants, href: "/poc/authorization/clientSideAuthorization/applicants"),
                new(Resource.Edit_Applicant, href: "#", disabled: true)
            });

            // Runs after the breadcrumbs are set, so the trail shows even when the load fails.
            var getApplicantForEditResponse = await ApplicantsClient.GetApplicant(new GetApplicantForEditQuery
            {
                Id = ApplicantId,
            });
            
            // On failure the model keeps its empty defaults, and the errors are only shown in the
            // snackbar.
            if (getApplicantForEditResponse.IsSuccessStatusCode)
            {
                ApplicantForEditVm = getApplicantForEditResponse.Payload;
            }
            else
            {
                SnackbarApiExceptionProvider.ShowErrors(getApplicantForEditResponse.ApiErrorResponse);
            }
        }

        private async Task SubmitForm()
        {
            // Nothing is sent unless the dialog closes without a cancel.
            var formEditDialog = await DialogService.ShowAsync<SaveConfirmationDialog>(Resource.Confirm);
            var dialogResult = await formEditDialog.Result;

            if (!dialogResult.Canceled)
            {
                // The command is built only once the dialog closes without a cancel, from the form's
                // values as they are then; Bmi is not copied because it is read-only on the form.
                UpdateApplicantCommand = new UpdateApplicantCommand
                {
                    Id = ApplicantForEditVm.Id,
                    Ssn = ApplicantForEditVm.Ssn,
                    FirstName = ApplicantForEditVm.FirstName,
                    LastName = ApplicantForEditVm.LastName,
                    DateOfBirth = ApplicantForEditVm.DateOfBirth,
                    Height = ApplicantForEditVm.Height,
                    Weight = ApplicantForEditVm.Weight,
                };

                // Any failure response keeps the user on the page with the current form values.
                var response = await ApplicantsClient.UpdateApplicant(UpdateApplicantCommand);
                if (response.IsSuccessStatusCode)
                {
                    // On success the Payload is used as the message text.
                    Snackbar.Add(response.Payload, Severity.Success);

                    // Without a leading slash, the path is resolved against the app's base URI.
                    NavigationManager.NavigateTo("poc/authorization/clientSideAuthorization/applicants");
                }
                else
                {
                    // Errors are mapped onto the form fields first, then the same response is also
                    // shown in the snackbar.
                    EditContextApiExceptionFallback.PopulateFormErrors(response.ApiErrorResponse);
                    SnackbarApiExceptionProvider.ShowErrors(response.ApiErrorResponse);
                }
            }
        }
    }
}
#pragma warning restore CS1591

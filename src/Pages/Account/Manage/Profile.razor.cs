/*
 * Loads the profile returned by ManageClient.GetUser, renders it as an editable form built by hand
 * with RenderTreeBuilder, and saves changes back through the same client. OnInitializedAsync fills
 * UserForEdit, and BuildRenderTree draws nothing until that has happened. Each text field writes
 * its edits straight into UserForEdit through a ValueChanged callback. A valid submit then runs
 * UpdateUserProfile, which copies those values into a command. Server errors appear both as
 * snackbars and as form errors, through an error component whose reference is captured during
 * rendering.
 */
using System.Linq.Expressions;
using Blazored.FluentValidation;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using MudBlazor;
using LorraDex.AppResources;
using LorraDex.BlazorPlate.Contracts.Consumers;
using LorraDex.BlazorPlate.Features.Identity.Manage.Commands.UpdateUserProfile;
using LorraDex.BlazorPlate.Features.Identity.Manage.Queries.GetUser;
using LorraDex.BlazorPlate.Helpers;
using LorraDex.BlazorPlate.Models;
using LorraDex.BlazorPlate.Providers;

namespace LorraDex.BlazorPlate.Pages.Account.Manage;

public class Profile : ComponentBase
{
    [Inject] private SnackbarApiExceptionProvider SnackbarApiExceptionProvider { get; set; } = null!;

    [Inject] private ISnackbar Snackbar { get; set; } = null!;

    [Inject] private IManageClient ManageClient { get; set; } = null!;

    /// <summary>
    /// Not injected: it is assigned by the component reference capture inside the form, so it stays
    /// null until the form has rendered at least once.
    /// </summary>
    private EditContextApiExceptionFallback EditContextApiExceptionFallback { get; set; } = null!;

    /// <summary>
    /// Stays null when GetUser fails, which keeps the whole page empty because BuildRenderTree
    /// returns early on null.
    /// </summary>
    private CurrentUserForEdit UserForEdit { get; set; } = null!;

    protected override async Task OnInitializedAsync()
    {
        ApiResponseWrapper<CurrentUserForEdit> response = await ManageClient.GetUser();
        // On failure only the errors are shown; UserForEdit is left unassigned, so no form ever
        // appears for this page instance.
        if (response.IsSuccessStatusCode)
            UserForEdit = response.Payload!;
        else
            SnackbarApiExceptionProvider.ShowErrors(response.ApiErrorResponse!);
    }

    private async Task UpdateUserProfile()
    {
        // Email is not copied: it is displayed read-only and never sent, so only these four values
        // can change on the server.
        UpdateUserProfileCommand updateUserProfileCommand = new()
        {
            Name = UserForEdit.Name,
            Surname = UserForEdit.Surname,
            JobTitle = UserForEdit.JobTitle,
            PhoneNumber = UserForEdit.PhoneNumber
        };
        ApiResponseWrapper<string> response = await ManageClient.UpdateUserProfile(updateUserProfileCommand);
        if (response.IsSuccessStatusCode)
        {
            // On success the payload string is the text shown in the green snackbar.
            Snackbar.Add(response.Payload!, Severity.Success);
        }
        else
        {
            // Errors go to the form first so that matching fields and the ValidationSummary can
            // show them, then to the snackbar; both read the same ApiErrorResponse.
            EditContextApiExceptionFallback.PopulateFormErrors(response.ApiErrorResponse!);
            SnackbarApiExceptionProvider.ShowErrors(response.ApiErrorResponse!);
        }
    }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // Guards the first render, which happens before the awaited GetUser call completes and
        // while UserForEdit is still null.
        if (UserForEdit == null)
            return;

        builder.OpenComponent<EditForm>(0);
        builder.AddAttribute(1, "Model", UserForEdit);
        // EditForm invokes this only when validation of the EditContext passes, so
        // UpdateUserProfile does not run while the FluentValidation rules report errors.
        builder.AddAttribute(2, "OnValidSubmit", EventCallback.Factory.Create<EditContext>(this, UpdateUserProfile));
        builder.AddAttribute(3, "ChildContent", (RenderFragment<EditContext>)(context => formBuilder =>
        {
            formBuilder.OpenComponent<EditContextApiExceptionFallback>(4);
            // Stores the rendered instance so that UpdateUserProfile can push server-side errors
            // into this form's EditContext.
            formBuilder.AddComponentReferenceCapture(5, value => EditContextApiExceptionFallback = (EditContextApiExceptionFallback)value);
            formBuilder.CloseComponent();

            // Rendered inside the form so that it attaches FluentValidation rules to the
            // EditContext the form supplies.
            formBuilder.OpenComponent<FluentValidationValidator>(6);
            formBuilder.CloseComponent();

            formBuilder.OpenComponent<MudCard>(7);
            formBuilder.AddAttribute(8, "ChildContent", (RenderFragment)BuildCardContent);
            formBuilder.CloseComponent();
        }));
        builder.CloseComponent();
    }

    private void BuildCardContent(RenderTreeBuilder builder)
    {
        builder.OpenComponent<MudCardHeader>(0);
        builder.AddAttribute(1, "CardHeaderContent", (RenderFragment)(headerBuilder =>
        {
            headerBuilder.OpenComponent<MudText>(2);
            headerBuilder.AddAttribute(3, "Typo", Typo.h6);
            headerBuilder.AddAttribute(4, "ChildContent", (RenderFragment)(textBuilder => textBuilder.AddContent(5, Resource.My_Profile)));
            headerBuilder.CloseComponent();
        }));
        builder.CloseComponent();

        builder.OpenComponent<MudCardContent>(6);
        builder.AddAttribute(7, "ChildContent", (RenderFragment)(contentBuilder =>
        {
            // Email gets no For expression and is read-only, so no validation messages are bound
            // to it and edits are not expected.
            AddTextField(contentBuilder, 8, Resource.Email, null, UserForEdit.Email, value => UserForEdit.Email = value, true);
            // The For expression ties this field to UserForEdit.Name, which lets validation
            // messages for that property appear under it.
            AddTextField(contentBuilder, 9, Resource.Name, () => UserForEdit.Name, UserForEdit.Name, value => UserForEdit.Name = value, false);
            AddTextField(contentBuilder, 10, Resource.Surname, () => UserForEdit.Surname, UserForEdit.Surname, value => UserForEdit.Surname = value, false);
            AddTextField(contentBuilder, 11, Resource.Job_Title, () => UserForEdit.JobTitle, UserForEdit.JobTitle, value => UserForEdit.JobTitle = value, false);
            AddTextField(contentBuilder, 12, Resource.Phone_Number, () => UserForEdit.PhoneNumber, UserForEdit.PhoneNumber, value => UserForEdit.PhoneNumber = value, false);
        }));
        builder.CloseComponent();

        builder.OpenComponent<MudCardActions>(13);
        builder.AddAttribute(14, "Class", "pb-4 pl-4");
        builder.AddAttribute(15, "ChildContent", (RenderFragment)(actionsBuilder =>
        {
            actionsBuilder.OpenComponent<MudButton>(16);
            actionsBuilder.AddAttribute(17, "ButtonType", ButtonType.Submit);
            actionsBuilder.AddAttribute(18, "Variant", Variant.Filled);
            actionsBuilder.AddAttribute(19, "Color", Color.Primary);
            actionsBuilder.AddAttribute(20, "Class", "ml-auto");
            actionsBuilder.AddAttribute(21, "FullWidth", true);
            actionsBuilder.AddAttribute(22, "ChildContent", (RenderFragment)(buttonBuilder => buttonBuilder.AddContent(23, Resource.Save)));
            actionsBuilder.CloseComponent();
        }));
        builder.CloseComponent();

        builder.OpenComponent<MudDivider>(24);
        builder.CloseComponent();

        builder.OpenComponent<MudExpansionPanels>(25);
        builder.AddAttribute(26, "ChildContent", (RenderFragment)(panelsBuilder =>
        {
            panelsBuilder.OpenComponent<MudExpansionPanel>(27);
            panelsBuilder.AddAttribute(28, "Text", Resource.Validation_Summary);
            panelsBuilder.AddAttribute(29, "Expanded", true);
            // Disabled together with Expanded keeps the summary permanently open and stops it
            // from being collapsed.
            panelsBuilder.AddAttribute(30, "Disabled", true);
            panelsBuilder.AddAttribute(31, "HideIcon", true);
            panelsBuilder.AddAttribute(32, "ChildContent", (RenderFragment)(panelBuilder =>
            {
                panelBuilder.OpenComponent<MudText>(33);
                panelBuilder.AddAttribute(34, "Color", Color.Error);
                panelBuilder.AddAttribute(35, "ChildContent", (RenderFragment)(textBuilder =>
                {
                    textBuilder.OpenComponent<ValidationSummary>(36);
                    textBuilder.CloseComponent();
                }));
                panelBuilder.CloseComponent();
            }));
            panelsBuilder.CloseComponent();
        }));
        builder.CloseComponent();
    }

    /// <summary>
    /// Wraps each field in its own region, so the inner sequence numbers 0–6 can repeat across
    /// calls and only the caller's sequence (8–12) must be unique. The ReadOnly and For attributes
    /// are optional and are skipped when not needed. Their fixed sequence numbers keep the render
    /// tree diff stable when they are absent.
    /// </summary>
    private void AddTextField(RenderTreeBuilder builder, int sequence, string label, Expression<Func<string>>? forExpression, string value, Action<string> setValue, bool readOnly)
    {
        builder.OpenRegion(sequence);
        builder.OpenComponent<MudTextField<string>>(0);
        if (readOnly)
            builder.AddAttribute(1, "ReadOnly", true);
        builder.AddAttribute(2, "Label", label);
        builder.AddAttribute(3, "Variant", Variant.Outlined);
        if (forExpression != null)
            builder.AddAttribute(4, "For", forExpression);
        builder.AddAttribute(5, "Value", value);
        // Binding the callback to this makes Profile re-render after each change, and setValue
        // writes the new text into UserForEdit before the submit reads it.
        builder.AddAttribute(6, "ValueChanged", EventCallback.Factory.Create(this, setValue));
        builder.CloseComponent();
        builder.CloseRegion();
    }
}

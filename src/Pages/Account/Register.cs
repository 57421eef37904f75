/*
 * A registration form whose fields bind to a RegisterCommand, which is sent to the accounts API.
 * On success the API's message shows in a snackbar and the user is sent to the login page. On
 * failure the API error response is spread over the form fields through
 * EditContextApiExceptionFallback and also shown as snackbar messages. The form has no
 * DataAnnotationsValidator, so OnValidSubmit fires without client-side checks and the API does all
 * the validation.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using MudBlazor;
using LorraDex.AppResources;
using LorraDex.BlazorPlate.Contracts.Consumers;
using LorraDex.BlazorPlate.Features.Identity.Account.Commands.Register;
using LorraDex.BlazorPlate.Helpers;
using LorraDex.BlazorPlate.Providers;

namespace LorraDex.BlazorPlate.Pages.Account;

/// <summary>
/// Creates an account; the API checks the form and its errors are shown on the fields. A
/// registered user goes on to the login page.
/// </summary>
[Layout(typeof(Shared.AccountLayout))]
[Route("/account/register")]
public class Register : ComponentBase
{
    [Inject] private IAccountsClient AccountsClient { get; set; }
    [Inject] private SnackbarApiExceptionProvider SnackbarApiExceptionProvider { get; set; }
    [Inject] private ISnackbar Snackbar { get; set; }
    [Inject] private NavigationManager NavigationManager { get; set; }

    private readonly RegisterCommand _command = new();
    /// <summary>
    /// Set by the reference capture when the form renders, so it is null before the first render.
    /// </summary>
    private EditContextApiExceptionFallback EditContextApiExceptionFallback { get; set; }

    private async Task RegisterUser()
    {
        var response = await AccountsClient.Register(_command);
        // The response carries a status code, a payload on success and an ApiErrorResponse
        // otherwise.
        if (response.IsSuccessStatusCode)
        {
            Snackbar.Add(response.Payload.SuccessMessage, Severity.Success);
            NavigationManager.NavigateTo("/account/login");
        }
        else
        {
            // Puts the field errors onto the form's EditContext, so each input shows its own
            // message.
            EditContextApiExceptionFallback.PopulateFormErrors(response.ApiErrorResponse);
            SnackbarApiExceptionProvider.ShowErrors(response.ApiErrorResponse);
        }
    }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<MudText>(0);
        builder.AddAttribute(1, "Typo", Typo.h4);
        builder.AddAttribute(2, "GutterBottom", true);
        builder.AddAttribute(3, "ChildContent", (RenderFragment)(title => title.AddContent(4, Resource.Register)));
        builder.CloseComponent();

        builder.OpenComponent<EditForm>(5);
        builder.AddAttribute(6, "Model", _command);
        builder.AddAttribute(7, "OnValidSubmit", EventCallback.Factory.Create<EditContext>(this, RegisterUser));
        builder.AddAttribute(8, "ChildContent", (RenderFragment<EditContext>)(context => form =>
        {
            // Placed inside the EditForm so that it receives the form's EditContext.
            form.OpenComponent<EditContextApiExceptionFallback>(9);
            // Captures the instance so that RegisterUser can reach it after a failed call.
            form.AddComponentReferenceCapture(10, value => EditContextApiExceptionFallback = (EditContextApiExceptionFallback)value);
            form.CloseComponent();
            form.AddTextField(this, 11, Resource.Name, () => _command.Name, _command.Name, value => _command.Name = value);
            form.AddTextField(this, 12, Resource.Surname, () => _command.Surname, _command.Surname, value => _command.Surname = value);
            form.AddTextField(this, 13, Resource.Email, () => _command.Email, _command.Email, value => _command.Email = value, InputType.Email);
            form.AddTextField(this, 14, "Password", () => _command.Password, _command.Password, value => _command.Password = value, InputType.Password);
            // Confirm password goes out with the command; nothing here compares it with the
            // password.
            form.AddTextField(this, 15, "Confirm password", () => _command.ConfirmPassword, _command.ConfirmPassword, value => _command.ConfirmPassword = value, InputType.Password);

            form.OpenComponent<MudButton>(16);
            form.AddAttribute(17, "ButtonType", ButtonType.Submit);
            form.AddAttribute(18, "Variant", Variant.Filled);
            form.AddAttribute(19, "Color", Color.Primary);
            form.AddAttribute(20, "FullWidth", true);
            form.AddAttribute(21, "ChildContent", (RenderFragment)(button => button.AddContent(22, Resource.Register)));
            form.CloseComponent();
        }));
        builder.CloseComponent();
    }
}

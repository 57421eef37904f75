/*
 * A confirmation dialog for turning off two-factor authentication, with its markup built by hand
 * through RenderTreeBuilder. BuildRenderTree passes three fragments into the MudDialog title,
 * content and action slots. The action fragment wires its two buttons to Cancel and
 * DisableAuthenticatorApp. Both handlers end the dialog through the cascaded MudDialog instance. A
 * successful server call closes the dialog with an Ok result and shows the server's message, while
 * a failure shows the API errors instead.
 */
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using MudBlazor;
using LorraDex.AppResources;
using LorraDex.BlazorPlate.Contracts.Consumers;
using LorraDex.BlazorPlate.Providers;

namespace LorraDex.BlazorPlate.Pages.Account.Manage;

public class DisableTwoFactorAuthenticationDialog : ComponentBase
{
    private const string SettingsIcon = Icons.Material.Filled.SettingsApplications;

    [Inject] private SnackbarApiExceptionProvider SnackbarApiExceptionProvider { get; set; }
    [Inject] private ISnackbar Snackbar { get; set; }

    [Inject] private IManageClient ManageClient { get; set; }

    /// <summary>
    /// Cascaded by the MudBlazor dialog host; both Cancel and the success and 401 paths of
    /// DisableAuthenticatorApp call into it.
    /// </summary>
    [CascadingParameter] private MudDialogInstance MudDialog { get; set; }

    /// <summary>
    /// Confirm handler: it waits for the server's reply, and its outcome decides whether the dialog
    /// closes with Ok, closes with Cancel or stays open.
    /// </summary>
    private async Task DisableAuthenticatorApp()
    {
        var result = await ManageClient.Disable2Fa();

        if (result.IsSuccessStatusCode)
        {
            // Ok("success") lets the caller tell a completed disable apart from a Cancel; the
            // snackbar text is the server-supplied payload.
            MudDialog.Close(DialogResult.Ok("success"));
            Snackbar.Add(result.Payload, Severity.Success);
        }
        else
        {
            SnackbarApiExceptionProvider.ShowErrors(result.ApiErrorResponse);

            // The null-conditional means a failure with no error body leaves the dialog open. A
            // 401 cancels it, and any other status also keeps it open so the user can retry.
            if (result.ApiErrorResponse?.Status == 401)
            {
                MudDialog.Cancel();
            }
        }
    }

    private void Cancel()
    {
        MudDialog.Cancel();
    }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // Sequence numbers rise across the three fragments (1–9, 10–24, 25–42); they are fixed
        // literals because Blazor's diffing matches them between renders.
        builder.OpenComponent<MudDialog>(0);
        builder.AddAttribute(1, "TitleContent", (RenderFragment)BuildTitle);
        builder.AddAttribute(10, "DialogContent", (RenderFragment)BuildContent);
        builder.AddAttribute(25, "DialogActions", (RenderFragment)BuildActions);
        builder.CloseComponent();
    }

    private void BuildTitle(RenderTreeBuilder builder)
    {
        builder.OpenComponent<MudText>(2);
        builder.AddAttribute(3, "Typo", Typo.h6);
        // The lambda writes into MudText's own builder, so its sequence numbers continue from the
        // outer ones without clashing.
        builder.AddAttribute(4, "ChildContent", (RenderFragment)(title =>
        {
            title.OpenComponent<MudIcon>(5);
            title.AddAttribute(6, "Icon", SettingsIcon);
            title.AddAttribute(7, "Class", "mr-3 mb-n1");
            title.CloseComponent();
            // Adds literal whitespace so the icon and the title text stay visually separated.
            title.AddMarkupContent(8, "\r\n            ");
            title.AddContent(9, Resource.Disable_Two_Factor_Authentication);
        }));
        builder.CloseComponent();
    }

    private void BuildContent(RenderTreeBuilder builder)
    {
        builder.OpenComponent<MudAlert>(11);
        builder.AddAttribute(12, "Severity", Severity.Info);
        builder.AddAttribute(13, "ChildContent", (RenderFragment)(alert =>
        {
            alert.AddContent(14, Resource.This_action_only_disables_2FA);
        }));
        builder.CloseComponent();
        builder.AddMarkupContent(15, "\r\n        ");
        builder.OpenComponent<MudText>(16);
        builder.AddAttribute(17, "Typo", Typo.body2);
        builder.AddAttribute(18, "ChildContent", (RenderFragment)(text =>
        {
            text.AddContent(19, Resource.Disabling_2FA_does_not_change_the_keys_used_in_authenticator_apps);
            // The sentence is stitched from separate resource strings, with the punctuation and
            // spaces supplied as literals between them.
            text.AddContent(20, ". ");
            text.AddContent(21, Resource.If_you_wish_to_change_the_key_used_in_an_authenticator_app_you_should);
            text.AddContent(22, " ");
            text.AddContent(23, Resource.reset_your_authenticator_keys);
            text.AddContent(24, ".");
        }));
        builder.CloseComponent();
    }

    private void BuildActions(RenderTreeBuilder builder)
    {
        builder.OpenComponent<MudButton>(26);
        // Using `this` as the receiver makes the component re-render after Cancel runs.
        builder.AddAttribute(27, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, Cancel));
        builder.AddAttribute(28, "Color", Color.Default);
        builder.AddAttribute(29, "Style", "float:right");
        builder.AddAttribute(30, "Class", "mr-3");
        builder.AddAttribute(31, "Variant", Variant.Filled);
        builder.AddAttribute(32, "ChildContent", (RenderFragment)(cancel =>
        {
            cancel.AddContent(33, Resource.Cancel);
        }));
        builder.CloseComponent();
        builder.AddMarkupContent(34, "\r\n        ");
        builder.OpenComponent<MudButton>(35);
        builder.AddAttribute(36, "ButtonType", ButtonType.Submit);
        builder.AddAttribute(37, "Style", "float:right");
        builder.AddAttribute(38, "Variant", Variant.Filled);
        builder.AddAttribute(39, "Color", Color.Error);
        // The async handler is wrapped the same way, and the click awaits the server call before
        // the dialog closes.
        builder.AddAttribute(40, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, DisableAuthenticatorApp));
        builder.AddAttribute(41, "ChildContent", (RenderFragment)(disable =>
        {
            disable.AddContent(42, Resource.Disable_2FA);
        }));
        builder.CloseComponent();
    }
}

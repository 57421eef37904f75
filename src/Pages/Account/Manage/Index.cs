/*
 * Shows the Profile component with a button beneath it that opens the disable-two-factor dialog.
 * The page only opens the dialog; the dialog's outcome is not read here, because the reference
 * that ShowAsync returns is discarded.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using MudBlazor;
using LorraDex.AppResources;

namespace LorraDex.BlazorPlate.Pages.Account.Manage;

/// <summary>
/// The signed-in user's account: the profile form, and two-factor authentication switched off
/// through its dialog.
/// </summary>
[Route("/account/manage/index")]
public class Index : ComponentBase
{
    [Inject] private IDialogService DialogService { get; set; }

    private async Task OpenDisable2FaDialog()
    {
        // The awaited call returns once the dialog is shown, not when it closes.
        await DialogService.ShowAsync<DisableTwoFactorAuthenticationDialog>(Resource.Disable_Two_Factor_Authentication);
    }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<Profile>(0);
        builder.CloseComponent();
        builder.OpenComponent<MudButton>(1);
        builder.AddAttribute(2, "Class", "mt-4");
        builder.AddAttribute(3, "Variant", Variant.Outlined);
        builder.AddAttribute(4, "Color", Color.Error);
        builder.AddAttribute(5, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, OpenDisable2FaDialog));
        builder.AddAttribute(6, "ChildContent", (RenderFragment)(button => button.AddContent(7, Resource.Disable_2FA)));
        builder.CloseComponent();
    }
}

/*
 * Signs a user in through one of two services, chosen by whether the address has a sub-domain. On
 * success it records the sign-in, refreshes the purchased-module list in local storage and
 * navigates back. A failed sign-in stops before any of that, and its message shows in an alert
 * inside the form. The return address is read and then removed, so it is used only once; without
 * one the user goes to the root.
 */
using Blazored.LocalStorage;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using MudBlazor;
using LorraDex.AppResources;
using LorraDex.BlazorPlate.Consumers.MainAdminModule;
using LorraDex.BlazorPlate.Contracts.Consumers;
using LorraDex.BlazorPlate.Contracts.Providers;
using LorraDex.BlazorPlate.Contracts.Services;
using LorraDex.BlazorPlate.Extensions;
using LorraDex.BlazorPlate.Models.AccountModule;

namespace LorraDex.BlazorPlate.Pages.Account;

/// <summary>
/// Signs in the host administrator on the host, or a tenant's user on the tenant's sub-domain,
/// then keeps the tenant's purchased modules and returns to the page the user came from.
/// </summary>
[Layout(typeof(Shared.AccountLayout))]
[Route("/account/login")]
public class Login : ComponentBase
{
    [Inject] private IMainAccountService MainAccountService { get; set; }
    [Inject] private IAccountsClient AccountsClient { get; set; }
    [Inject] private IAuthenticationService AuthenticationService { get; set; }
    [Inject] private IMyTenantClient MyTenantClient { get; set; }
    [Inject] private IReturnUrlProvider ReturnUrlProvider { get; set; }
    [Inject] private ILocalStorageService LocalStorage { get; set; }
    [Inject] private NavigationManager NavigationManager { get; set; }

    /// <summary>
    /// Bound to the form and passed as it is to whichever login call applies; being readonly, the
    /// EditForm's model instance never changes.
    /// </summary>
    private readonly UserLoginModel _model = new();
    private string _errorMessage;

    private async Task SignIn()
    {
        // Clears the previous error, so a retry does not keep showing an old alert.
        _errorMessage = null;
        // A null or empty sub-domain means the host address, so the host administrator login is
        // used; any sub-domain goes to the tenant account login.
        var response = string.IsNullOrEmpty(NavigationManager.GetSubDomain())
            ? await MainAccountService.HostLogin(_model)
            : await AccountsClient.Login(_model);
        if (!response.Success)
        {
            _errorMessage = response.Message;
            return;
        }

        // Runs before the module request below, so that request goes out after the sign-in has
        // been recorded.
        await AuthenticationService.Login(response.Data);
        // SellaFenLayout reads the purchased modules from here; a stale list must not outlive
        // the sign-in.
        var modules = await MyTenantClient.GetPurchaseModules();
        if (modules.Success)
            await LocalStorage.SetItemAsync("PurchaseModule", modules.Data);
        else
            await LocalStorage.RemoveItemAsync("PurchaseModule");

        var returnUrl = await ReturnUrlProvider.GetReturnUrl();
        // Removed before navigating, so a later sign-in does not return to this same address.
        await ReturnUrlProvider.RemoveReturnUrl();
        NavigationManager.NavigateTo(string.IsNullOrEmpty(returnUrl) ? "/" : returnUrl);
    }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<MudText>(0);
        builder.AddAttribute(1, "Typo", Typo.h4);
        builder.AddAttribute(2, "GutterBottom", true);
        builder.AddAttribute(3, "ChildContent", (RenderFragment)(title => title.AddContent(4, Resource.Login)));
        builder.CloseComponent();

        builder.OpenComponent<EditForm>(5);
        builder.AddAttribute(6, "Model", _model);
        builder.AddAttribute(7, "OnValidSubmit", EventCallback.Factory.Create<EditContext>(this, SignIn));
        builder.AddAttribute(8, "ChildContent", (RenderFragment<EditContext>)(context => form =>
        {
            // Checks the model's data annotations; SignIn is wired only to OnValidSubmit, so it
            // runs only after those checks pass.
            form.OpenComponent<DataAnnotationsValidator>(9);
            form.CloseComponent();
            form.AddTextField(this, 10, Resource.Email, () => _model.Email, _model.Email, value => _model.Email = value, InputType.Email);
            form.AddTextField(this, 11, "Password", () => _model.Password, _model.Password, value => _model.Password = value, InputType.Password);

            // Remember me is kept on the model and goes out with the login call.
            form.OpenComponent<MudCheckBox<bool>>(12);
            form.AddAttribute(13, "Label", "Remember me");
            form.AddAttribute(14, "Value", _model.RememberMe);
            form.AddAttribute(15, "ValueChanged", EventCallback.Factory.Create<bool>(this, value => _model.RememberMe = value));
            form.CloseComponent();

            // The alert is rendered only while an error message is set.
            if (!string.IsNullOrEmpty(_errorMessage))
            {
                form.OpenComponent<MudAlert>(16);
                form.AddAttribute(17, "Severity", Severity.Error);
                form.AddAttribute(18, "Class", "my-2");
                form.AddAttribute(19, "ChildContent", (RenderFragment)(alert => alert.AddContent(20, _errorMessage)));
                form.CloseComponent();
            }

            form.OpenComponent<MudButton>(21);
            form.AddAttribute(22, "ButtonType", ButtonType.Submit);
            form.AddAttribute(23, "Variant", Variant.Filled);
            form.AddAttribute(24, "Color", Color.Primary);
            form.AddAttribute(25, "FullWidth", true);
            form.AddAttribute(26, "ChildContent", (RenderFragment)(button => button.AddContent(27, Resource.Login)));
            form.CloseComponent();
        }));
        builder.CloseComponent();
    }
}

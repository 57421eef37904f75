/*
 * Renders an authorized sign-up page where a user enters company details, admin details and a
 * system name, then creates a new tenant. Typing a system name turns it into a normalized
 * subdomain address, which is shown as a live preview. That same name later becomes the tenant's
 * name, its login address and its database name. A click on Create Tenant validates the form,
 * checks that the name is free, signs up the admin user and then creates the tenant with that
 * user's id. The markup is built by hand in BuildRenderTree and its helper render methods, which
 * bind fields directly to CreateTenantModel.
 */
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Authorization;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using MudBlazor;
using System;
using System.Linq;
using System.Text.RegularExpressions;
using System.ComponentModel.DataAnnotations;
using Microsoft.AspNetCore.Authorization;
using LorraDex.BlazorPlate.Shared;
using LorraDex.BlazorPlate.Contracts.Consumers;
using LorraDex.BlazorPlate.Features.Tenants.Commands.CreateTenant;
using LorraDex.BlazorPlate.Helpers;
using LorraDex.BlazorPlate.Models;
using LorraDex.AppResources;
using LorraDex.BlazorPlate.Consumers.MainAdminModule.Tenant;
using LorraDex.BlazorPlate.Services;
using System.Collections.Generic;
using LorraDex.BlazorPlate.Models.AdminModule;
using LorraDex.BlazorPlate.Extensions;
using LorraDex.BlazorPlate.Enums;

namespace LorraDex.BlazorPlate.Pages.Tenants;


/// <summary>
/// Page component served at /tenants/AddTenant for authenticated users only, drawn inside the admin
/// layout; it builds its render tree in code rather than from markup.
/// </summary>
[Authorize]
[Layout(typeof(AdminMainLayout))]
[Route("/tenants/AddTenant")]
public class AddTenant : ComponentBase
{
    [CascadingParameter]
    public Task<AuthenticationState> AuthenticationState { get; set; }

    [Inject]
    private Providers.SnackbarApiExceptionProvider SnackbarApiExceptionProvider { get; set; }

    [Inject]
    private NavigationManager NavigationManager { get; set; }

    [Inject]
    private ISnackbar Snackbar { get; set; }
    [Inject]
    private ITenantsClient TenantsClient { get; set; }
    [Inject]
    private IBreadcrumbService BreadcrumbService { get; set; }
    [Inject]
    private IMainTenantClient MainTenantClient { get; set; }


    private CreateTenantCommand CreateTenantCommand { get; } = new();
    private CreateTenantModel CreateTenantModel { get; set; } = new();
    private EditContextApiExceptionFallback EditContextApiExceptionFallback { get; set; }

    /// <summary>
    /// Sets the breadcrumb trail to Home &gt; Tenants &gt; Add Tenant. The last item is passed
    /// true, which marks it disabled as the current page, and its href is "#".
    /// </summary>
    protected override void OnInitialized()
    {
        BreadcrumbService.SetBreadcrumbItems(new List<BreadcrumbItem>
            {
                new BreadcrumbItem(Resource.Home, "/", false),
                new BreadcrumbItem(Resource.Tenants, "/tenants", false),
                new BreadcrumbItem(Resource.Add_Tenant, "#", true)
        });
    }
    /// <summary>
    /// Sends CreateTenantCommand through the tenants client, not CreateTenantModel through the main
    /// tenant client as CreateTenant does. On success it shows the payload's message and goes to
    /// the tenant list; on failure it hands the API error response both to the form-error fallback
    /// and to the snackbar error provider.
    /// </summary>
    private async Task SubmitForm()
    {
        ApiResponseWrapper<CreateTenantResponse> respnose = await TenantsClient.CreateTenant(CreateTenantCommand);

        if (respnose.IsSuccessStatusCode)
        {
            Snackbar.Add(respnose.Payload.SuccessMessage, Severity.Success);
            NavigationManager.NavigateTo("/tenants");
        }
        else
        {
            EditContextApiExceptionFallback.PopulateFormErrors(respnose.ApiErrorResponse);
            SnackbarApiExceptionProvider.ShowErrors(respnose.ApiErrorResponse);
        }
    }
    /// <summary>
    /// Validation function for the password field. It yields one message per broken rule, so the
    /// field can show several at once; for example "abc" yields three: length, capital letter and
    /// digit.
    /// </summary>
    private IEnumerable<string> PasswordStrength(string pw)
    {
        // An empty or whitespace value yields only the required message and stops, so the
        // remaining checks never run on it.
        if (string.IsNullOrWhiteSpace(pw))
        {
            yield return "Password is required!";
            yield break;
        }
        if (pw.Length < 8)
            yield return "Password must be at least of length 8";
        if (!Regex.IsMatch(pw, @"[A-Z]"))
            yield return "Password must contain at least one capital letter";
        if (!Regex.IsMatch(pw, @"[a-z]"))
            yield return "Password must contain at least one lowercase letter";
        if (!Regex.IsMatch(pw, @"[0-9]"))
            yield return "Password must contain at least one digit";
    }
    /// <summary>
    /// Two-way bound to the MudForm's Errors parameter in BuildRenderTree, so it holds the form's
    /// current error list.
    /// </summary>
    private string[] errors = { };
    /// <summary>
    /// Filled by the component reference capture on the first password field; PasswordMatch reads
    /// its current value.
    /// </summary>
    private MudTextField<string> pwField1;
    /// <summary>
    /// Captured from the rendered MudForm; CreateTenant needs it to run Validate and read IsValid.
    /// </summary>
    private MudForm form;
    /// <summary>
    /// Two-way bound to the MudForm's IsValid parameter.
    /// </summary>
    private bool success;

    private bool Success { get; set; }
    private bool ShowProgress { get; set; }
    /// <summary>
    /// Full preview address built by BuildTenantUrl; CreateTenant appends the login path to it.
    /// </summary>
    private string TenantUrl { get; set; }
    /// <summary>
    /// Checked by TenantCharLengthValidator.
    /// </summary>
    private string InitialTenantName { get; set; }
    /// <summary>
    /// Used by the preview panel and by CreateTenant as the name to check and create.
    /// </summary>
    private string FinalTenantName { get; set; }
    private void BuildTenantUrl(string tenantName)
    {
        tenantName = tenantName.ReplaceSpaceAndSpecialCharsWithDashes().ToLower();
        InitialTenantName = tenantName;
        FinalTenantName = tenantName;
        var navigationUrl = NavigationManager.BaseUri.Replace("http://", "").Replace("https://", "");
        TenantUrl = "https://" + FinalTenantName + "." + navigationUrl;
    }

    /// <summary>
    /// Validation for the repeat field. A null result means valid and a string is the error shown.
    /// It compares the typed value against the first password field's current value.
    /// </summary>
    private string PasswordMatch(string arg)
    {
        if (pwField1.Value != arg)
            return "Passwords don't match";
        return null;
    }

    /// <summary>
    /// Validates against InitialTenantName, the normalized name stored by BuildTenantUrl, rather
    /// than against its argument. A name of 20 or more characters fails, while 19 passes; any
    /// passing check also sets SubmitButtonDisabled to false.
    /// </summary>
    private string TenantCharLengthValidator(string tenantName)
    {
        if (!string.IsNullOrEmpty(InitialTenantName) && InitialTenantName.ToCharArray().Length >= 20) return "Tenant name is too long!";
        SubmitButtonDisabled = false;
        return null;
    }
    /// <summary>
    /// Starts true; the length validator and the failure paths of CreateTenant set it back to
    /// false.
    /// </summary>
    private bool SubmitButtonDisabled { get;  set; } = true;
    /// <summary>
    /// Handler for the Create Tenant button. It runs three server calls in order: a
    /// name-availability check, the user sign-up, and then the tenant creation, which needs the id
    /// returned by the sign-up. Every failure path except a successful creation clears
    /// ShowProgress, so the button can be used again.
    /// </summary>
    private async Task CreateTenant()
    {
		// Runs every field validator, including the password and name rules, so IsValid reflects
		// the current input.
		await form.Validate();

        // ShowProgress stays set while a creation runs, so a second click starts no second one.
        if (form.IsValid && !ShowProgress)
        {
            ShowProgress = true;
            // The checked name and its address are kept, so a name typed while the calls run is
            // not the one created.
            var tenantName = FinalTenantName;
            var tenantUrl = TenantUrl;
            // A successful result here means the name is already taken, so success is the case
            // that stops creation.
            var TenantNameGuidExist = await MainTenantClient.IsTenantNameExists(tenantName, null);
            if (TenantNameGuidExist.Success)
            {
                Snackbar.Add("Tenant name is not available. Please enter different name", Severity.Error);
                SubmitButtonDisabled = false;
                ShowProgress = false;
                return;
            }
            // Signs up the admin user from the form fields; the returned data carries the new
            // user's id, which the tenant record needs.
            var expertInsightTenantResponsoe = await MainTenantClient.SignUpUser(CreateTenantModel);
            if (expertInsightTenantResponsoe.Success)
            {
                var expertInsightTenant = expertInsightTenantResponsoe.Data;
                // Name is the normalized system name that was checked above, not any form field, so
                // it matches the address sent with it.
                CreateTenantModel.Name = tenantName;
                CreateTenantModel.UserId = expertInsightTenant.Id;
                // The password typed in the form is copied into the field the tenant creation call
                // reads.
                CreateTenantModel.UserPassword = CreateTenantModel.PassWord;
                // TenantUrl ends with the base URI's trailing slash, so this gives the tenant's
                // login page address.
                CreateTenantModel.TenantUrl = $"{tenantUrl}account/login";
                // The module is fixed to SellaFen, the product this sign-up page offers.
                CreateTenantModel.ModulePurchase = PurchaseModuleEnum.SellaFen;
                // The database name comes from the normalized name, e.g. "shop" becomes
                // "shop_GarleVan", so two tenants share a database name only if they share a
                // system name.
                CreateTenantModel.DbName = $"{(CreateTenantModel.Name)}_GarleVan";
                var tenentResponse = await MainTenantClient.CreateTenant(CreateTenantModel);
                if (tenentResponse.Success)
                {
                    Snackbar.Add("Tenant Created Successfully", Severity.Success);
                    // Navigation leaves ShowProgress set, which keeps the button guarded until the
                    // page is gone.
                    NavigationManager.NavigateTo("/tenants");
                }
                else
                {
                    Snackbar.Add(tenentResponse.Message, Severity.Error);
                    SubmitButtonDisabled = false;
                    ShowProgress = false;
                }
            }
            else if (string.IsNullOrEmpty(expertInsightTenantResponsoe.Message))
            {
                Snackbar.Add("Something Went! wrong", Severity.Error);
                ShowProgress = false;
            }
            else
            {
                Snackbar.Add(expertInsightTenantResponsoe.Message, Severity.Error);
                ShowProgress = false;
            }
        }
    }

    /// <summary>
    /// Root layout: a grid with a title and one full-width item holding the MudForm. The form's
    /// validity and error list are two-way bound to fields, and a reference to it is captured so
    /// that CreateTenant can validate it.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<MudGrid>(0);
        builder.AddAttribute(1, "ChildContent", (RenderFragment)(grid =>
        {
            grid.OpenComponent<MudText>(2);
            grid.AddAttribute(3, "Class", "m-4");
            grid.AddAttribute(4, "Typo", Typo.h3);
            grid.AddAttribute(5, "ChildContent", (RenderFragment)(title => title.AddContent(6, "Signup for 30 days FREE trial on SellaFen")));
            grid.CloseComponent();

            grid.OpenComponent<MudItem>(7);
            grid.AddAttribute(8, "xs", 12);
            grid.AddAttribute(9, "ChildContent", (RenderFragment)(item =>
            {
                item.OpenComponent<MudForm>(10);
                item.AddAttribute(11, "IsValid", success);
                item.AddAttribute(12, "IsValidChanged", EventCallback.Factory.Create<bool>(this, value => success = value));
                item.AddAttribute(13, "Errors", errors);
                item.AddAttribute(14, "ErrorsChanged", EventCallback.Factory.Create<string[]>(this, value => errors = value));
                item.AddAttribute(15, "ChildContent", (RenderFragment)RenderFormContent);
                item.AddComponentReferenceCapture(16, value => form = (MudForm)value);
                item.CloseComponent();
            }));
            grid.CloseComponent();
        }));
        builder.CloseComponent();
    }

    /// <summary>
    /// Lays out the form body: company and admin columns side by side on medium screens and wider,
    /// then the system-name section, then the action row.
    /// </summary>
    private void RenderFormContent(RenderTreeBuilder builder)
    {
        builder.OpenComponent<MudItem>(0);
        builder.AddAttribute(1, "Class", "d-md-flex gap-2");
        builder.AddAttribute(2, "ChildContent", (RenderFragment)(columns =>
        {
            columns.OpenComponent<MudItem>(3);
            columns.AddAttribute(4, "xs", 12);
            columns.AddAttribute(5, "ChildContent", (RenderFragment)RenderCompanyInfo);
            columns.CloseComponent();

            columns.OpenComponent<MudItem>(6);
            columns.AddAttribute(7, "xs", 12);
            columns.AddAttribute(8, "ChildContent", (RenderFragment)RenderAdminInfo);
            columns.CloseComponent();
        }));
        builder.CloseComponent();

        builder.OpenComponent<MudItem>(9);
        builder.AddAttribute(10, "xs", 12);
        builder.AddAttribute(11, "ChildContent", (RenderFragment)RenderSystemName);
        builder.CloseComponent();

        builder.OpenComponent<MudItem>(12);
        builder.AddAttribute(13, "xs", 12);
        builder.AddAttribute(14, "ChildContent", (RenderFragment)RenderActions);
        builder.CloseComponent();
    }

    /// <summary>
    /// Company section: a caption followed by text fields bound to the model's company properties,
    /// with Zip and City placed on one row.
    /// </summary>
    private void RenderCompanyInfo(RenderTreeBuilder builder)
    {
        builder.OpenComponent<MudText>(0);
        builder.AddAttribute(1, "Typo", Typo.body2);
        builder.AddAttribute(2, "ChildContent", (RenderFragment)(text => text.AddContent(3, "CompanyInfo")));
        builder.CloseComponent();

        AddTextField(builder, 4, "CompanyName", CreateTenantModel.CompanyName, value => CreateTenantModel.CompanyName = value);
        AddTextField(builder, 5, "Address", CreateTenantModel.Address, value => CreateTenantModel.Address = value);

        builder.OpenComponent<MudItem>(6);
        builder.AddAttribute(7, "xs", 12);
        builder.AddAttribute(8, "Class", "d-flex flex-row gap-4");
        builder.AddAttribute(9, "ChildContent", (RenderFragment)(row =>
        {
            AddTextField(row, 10, "Zip", CreateTenantModel.Zip, value => CreateTenantModel.Zip = value);
            AddTextField(row, 11, "City", CreateTenantModel.City, value => CreateTenantModel.City = value);
        }));
        builder.CloseComponent();

        AddTextField(builder, 12, "Country", CreateTenantModel.Country, value => CreateTenantModel.Country = value);
        AddTextField(builder, 13, "CompanyPhone", CreateTenantModel.CompanyPhone, value => CreateTenantModel.CompanyPhone = value);
        AddTextField(builder, 14, "Webpage", CreateTenantModel.WebPage, value => CreateTenantModel.WebPage = value);
    }

    /// <summary>
    /// Admin section: name and phone fields, a required email field checked by the data-annotations
    /// email rule, and the two password fields.
    /// </summary>
    private void RenderAdminInfo(RenderTreeBuilder builder)
    {
        builder.OpenComponent<MudText>(0);
        builder.AddAttribute(1, "Typo", Typo.body2);
        builder.AddAttribute(2, "ChildContent", (RenderFragment)(text => text.AddContent(3, "AdminInfo")));
        builder.CloseComponent();

        AddTextField(builder, 4, "First Name", CreateTenantModel.FirstName, value => CreateTenantModel.FirstName = value);
        AddTextField(builder, 5, "Last Name", CreateTenantModel.LastName, value => CreateTenantModel.LastName = value);
        AddTextField(builder, 6, "DirectPhone", CreateTenantModel.DirectPhone, value => CreateTenantModel.DirectPhone = value);
        AddTextField(builder, 7, "MobilPhone", CreateTenantModel.MobilPhone, value => CreateTenantModel.MobilPhone = value);

        builder.OpenComponent<MudTextField<string>>(8);
        builder.AddAttribute(9, "Label", "Email");
        builder.AddAttribute(10, "Required", true);
        builder.AddAttribute(11, "RequiredError", "Email is required!");
        builder.AddAttribute(12, "Validation", new EmailAddressAttribute { ErrorMessage = "The email address is invalid" });
        builder.AddAttribute(13, "Value", CreateTenantModel.Email);
        builder.AddAttribute(14, "ValueChanged", EventCallback.Factory.Create<string>(this, value => CreateTenantModel.Email = value));
        builder.CloseComponent();

        builder.OpenComponent<MudTextField<string>>(15);
        builder.AddAttribute(16, "Label", "Password");
        builder.AddAttribute(17, "HelperText", "Choose a strong password");
        builder.AddAttribute(18, "InputType", InputType.Password);
        builder.AddAttribute(19, "Validation", new Func<string, IEnumerable<string>>(PasswordStrength));
        builder.AddAttribute(20, "Required", true);
        builder.AddAttribute(21, "RequiredError", "Password is required!");
        builder.AddAttribute(22, "Value", CreateTenantModel.PassWord);
        builder.AddAttribute(23, "ValueChanged", EventCallback.Factory.Create<string>(this, value => CreateTenantModel.PassWord = value));
        // Captures this field so PasswordMatch can read what was typed here.
        builder.AddComponentReferenceCapture(24, value => pwField1 = (MudTextField<string>)value);
        builder.CloseComponent();

        // The repeat field has no value binding; only PasswordMatch ties it to the first password.
        builder.OpenComponent<MudTextField<string>>(25);
        builder.AddAttribute(26, "Label", "Password");
        builder.AddAttribute(27, "HelperText", "Repeat the password");
        builder.AddAttribute(28, "InputType", InputType.Password);
        builder.AddAttribute(29, "Validation", new Func<string, string>(PasswordMatch));
        builder.CloseComponent();
    }

    /// <summary>
    /// System-name section. Immediate makes the field raise ValueChanged on each keystroke, so
    /// BuildTenantUrl keeps the preview current as the user types. Below it sits a fixed,
    /// always-open preview panel, plus a progress notice and bar while ShowProgress is set.
    /// </summary>
    private void RenderSystemName(RenderTreeBuilder builder)
    {
        builder.OpenComponent<MudTextField<string>>(0);
        builder.AddAttribute(1, "Label", "System Name");
        builder.AddAttribute(2, "Required", true);
        builder.AddAttribute(3, "RequiredError", "System name is required!");
        builder.AddAttribute(4, "Immediate", true);
        builder.AddAttribute(5, "ValueChanged", EventCallback.Factory.Create<string>(this, BuildTenantUrl));
        builder.AddAttribute(6, "Variant", Variant.Outlined);
        builder.AddAttribute(7, "Validation", new Func<string, string>(TenantCharLengthValidator));
        builder.CloseComponent();

        builder.OpenComponent<MudExpansionPanels>(8);
        builder.AddAttribute(9, "ChildContent", (RenderFragment)(panels =>
        {
            panels.OpenComponent<MudExpansionPanel>(10);
            panels.AddAttribute(11, "Text", "System URL Preview");
            panels.AddAttribute(12, "Expanded", true);
            panels.AddAttribute(13, "Disabled", true);
            panels.AddAttribute(14, "HideIcon", true);
            panels.AddAttribute(15, "ChildContent", (RenderFragment)(preview =>
            {
                // The preview stays empty until a name has been typed.
                if (!string.IsNullOrEmpty(FinalTenantName))
                {
                    preview.OpenElement(16, "code");
                    preview.AddAttribute(17, "style", "color:red");
                    preview.AddContent(18, TenantUrl);
                    preview.CloseElement();
                }
            }));
            panels.CloseComponent();

            if (ShowProgress)
            {
                panels.OpenComponent<MudElement>(19);
                panels.AddAttribute(20, "HtmlTag", "h4");
                panels.AddAttribute(21, "ChildContent", (RenderFragment)(text => text.AddContent(22, "We are building you system, it wil be ready in a minut.")));
                panels.CloseComponent();

                panels.OpenComponent<MudProgressLinear>(23);
                panels.AddAttribute(24, "Color", Color.Secondary);
                panels.AddAttribute(25, "Indeterminate", true);
                panels.AddAttribute(26, "Class", "my-7");
                panels.CloseComponent();
            }
        }));
        builder.CloseComponent();
    }

    /// <summary>
    /// Action row: a spacer followed by the Create Tenant button, which calls CreateTenant.
    /// </summary>
    private void RenderActions(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "d-flex align-center justify-space-between");

        builder.OpenComponent<MudSpacer>(2);
        builder.CloseComponent();

        builder.OpenComponent<MudButton>(3);
        builder.AddAttribute(4, "Variant", Variant.Filled);
        builder.AddAttribute(5, "Color", Color.Primary);
        builder.AddAttribute(6, "Class", "ml-auto");
        builder.AddAttribute(7, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, CreateTenant));
        builder.AddAttribute(8, "ChildContent", (RenderFragment)(text => text.AddContent(9, "Create Tenant")));
        builder.CloseComponent();

        builder.CloseElement();
    }

    /// <summary>
    /// Adds one bound text field. Wrapping it in a region lets each call reuse sequence numbers 0
    /// to 3 without clashing with its neighbours, since only the outer sequence passed in must be
    /// unique and stable within the caller.
    /// </summary>
    private void AddTextField(RenderTreeBuilder builder, int sequence, string label, string value, Action<string> valueChanged)
    {
        builder.OpenRegion(sequence);
        builder.OpenComponent<MudTextField<string>>(0);
        builder.AddAttribute(1, "Label", label);
        builder.AddAttribute(2, "Value", value);
        builder.AddAttribute(3, "ValueChanged", EventCallback.Factory.Create<string>(this, valueChanged));
        builder.CloseComponent();
        builder.CloseRegion();
    }
}

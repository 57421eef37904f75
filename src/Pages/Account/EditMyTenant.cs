/*
 * Loads the tenant named by the Sub route value and lets its name be changed. OnInitializedAsync
 * fetches the tenant. Until that fetch succeeds the page shows only the title; on failure the
 * error goes to a snackbar and the form never appears. Save sends only Id and Name back and
 * reports the outcome in a snackbar whether it succeeded or failed.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using MudBlazor;
using LorraDex.AppResources;
using LorraDex.BlazorPlate.Contracts.Consumers;
using LorraDex.BlazorPlate.Features.MyTenant.Commands.UpdateTenant;
using LorraDex.BlazorPlate.Features.MyTenant.Queries.GetTenantForEdit;

namespace LorraDex.BlazorPlate.Pages.Account;

/// <summary>
/// A tenant's super administrator renames the tenant whose sub-domain is in the address.
/// </summary>
[Route("/account/editMyTenant/{Sub}")]
public class EditMyTenant : ComponentBase
{
    [Parameter] public string Sub { get; set; }

    [Inject] private IMyTenantClient MyTenantClient { get; set; }
    [Inject] private ISnackbar Snackbar { get; set; }

    /// <summary>
    /// Null until a successful load; the render code uses that null to hide the form.
    /// </summary>
    private MyTenantForEdit _tenant;

    protected override async Task OnInitializedAsync()
    {
        var response = await MyTenantClient.GetTenant(Sub);
        if (response.Success)
            _tenant = response.Data;
        else
            Snackbar.Add(response.Message, Severity.Error);
    }

    private async Task Save()
    {
        // Save is reachable only from the form, and the form exists only once _tenant is loaded,
        // so _tenant is set here.
        var response = await MyTenantClient.UpdateTenant(new UpdateMyTenantCommand { Id = _tenant.Id, Name = _tenant.Name });
        Snackbar.Add(response.Message, response.Success ? Severity.Success : Severity.Error);
    }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<MudText>(0);
        builder.AddAttribute(1, "Typo", Typo.h4);
        builder.AddAttribute(2, "GutterBottom", true);
        builder.AddAttribute(3, "ChildContent", (RenderFragment)(title => title.AddContent(4, Resource.My_Tenant)));
        builder.CloseComponent();
        // Stops before the form while the tenant is missing, whether it is still loading or failed
        // to load.
        if (_tenant == null)
            return;

        builder.OpenComponent<EditForm>(5);
        builder.AddAttribute(6, "Model", _tenant);
        builder.AddAttribute(7, "OnValidSubmit", EventCallback.Factory.Create<EditContext>(this, Save));
        builder.AddAttribute(8, "ChildContent", (RenderFragment<EditContext>)(context => form =>
        {
            // Binds straight onto _tenant, so a typed name changes the loaded object before Save
            // sends it.
            form.AddTextField(this, 9, Resource.Name, () => _tenant.Name, _tenant.Name, value => _tenant.Name = value);
            form.OpenComponent<MudButton>(10);
            form.AddAttribute(11, "ButtonType", ButtonType.Submit);
            form.AddAttribute(12, "Variant", Variant.Filled);
            form.AddAttribute(13, "Color", Color.Primary);
            form.AddAttribute(14, "ChildContent", (RenderFragment)(button => button.AddContent(15, Resource.Save)));
            form.CloseComponent();
        }));
        builder.CloseComponent();
    }
}

/*
 * Razor page component for the /tenants route, shown only to authorized users inside the admin
 * layout. On first load it sets the breadcrumb trail and fetches every tenant through the tenant
 * client into TenantModels. The markup filters that list with FilterFunc1 against SearchString.
 * Add and edit go to other pages. Delete asks for confirmation, calls the client and then reloads
 * the whole list. Errors from the client are shown as error snackbars.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Authorization;
using MudBlazor;
using LorraDex.AppResources;
using LorraDex.BlazorPlate.Consumers.MainAdminModule.Tenant;
using LorraDex.BlazorPlate.Features.Tenants.Queries.GetTenants;
using LorraDex.BlazorPlate.Models.AdminModule;
using LorraDex.BlazorPlate.Providers;
using LorraDex.BlazorPlate.Services;
using LorraDex.BlazorPlate.Shared;
using LorraDex.BlazorPlate.Shared.Dialog;

namespace LorraDex.BlazorPlate.Pages.Tenants;

[Authorize]
[Route("/tenants")]
[Layout(typeof(AdminMainLayout))]
public partial class Tenants : ComponentBase
{
    [CascadingParameter] public Task<AuthenticationState> AuthenticationState { get; set; }
    [Inject] private SnackbarApiExceptionProvider SnackbarApiExceptionProvider { get; set; }
    [Inject] private NavigationManager NavigationManager { get; set; }
    [Inject] private ISnackbar Snackbar { get; set; }
    [Inject] private IDialogService DialogService { get; set; }

    [Inject] private IBreadcrumbService BreadcrumbService { get; set; }
    [Inject] private IMainTenantClient MainTenantClient { get; set; }
    [Inject] private INavigationService NavigationService { get; set; }
    private GetTenantsQuery GetTenantsQuery { get; } = new GetTenantsQuery();
    private string SearchString { get; set; }
    /// <summary>
    /// Stays null until the first successful load, and a failed reload leaves the earlier list in
    /// place.
    /// </summary>
    private List<TenantModel> TenantModels { get; set; }
    private TenantsResponse TenantsResponse { get; set; }

    protected override async Task OnInitializedAsync()
    {
        BreadcrumbService.SetBreadcrumbItems(new List<BreadcrumbItem>
        {
            new BreadcrumbItem(Resource.Home, "/", false),
            new BreadcrumbItem("Tenants", "#", true)
        });


        await GetAllTenant();
    }

    private async Task GetAllTenant()
    {
        var tenantResponse = await MainTenantClient.GetAllTenants();
        if (tenantResponse.Success)
        {
            // Only a successful response replaces the list, so a failure keeps whatever was shown
            // before.
            TenantModels = tenantResponse.Data;
        }
        else
        {
            Snackbar.Add(tenantResponse.Message, Severity.Error);
        }
    }



    /// <summary>
    /// Captures the current SearchString so a one-argument predicate can be handed to the table's
    /// filter.
    /// </summary>
    protected bool FilterFunc1(TenantModel tenantModel) => FilterFunc(tenantModel, SearchString);

    private bool FilterFunc(TenantModel tenantModel, string searchString)
    {
        // A null, empty or whitespace search matches every tenant.
        if (string.IsNullOrWhiteSpace(searchString))
            return true;
        // A case-insensitive substring test: the search "acm" matches a tenant named "Acme Corp".
        if (tenantModel.Name.Contains(searchString, StringComparison.OrdinalIgnoreCase))
            return true;
        return false;
    }

    private void AddTenant()
    {
        // The path has no leading slash, so it resolves against the app's base URI.
        NavigationManager.NavigateTo("tenants/addTenant");
    }

    private void EditTenant(Guid id)
    {
        NavigationManager.NavigateTo($"tenants/editTenant/{id}");
    }

    private async Task DeleteTenant(Guid id)
    {
        var dialog = await DialogService.ShowAsync<DeleteConfirmationDialog>(Resource.Delete);
        var result = await dialog.Result;
        // Only a confirmed dialog proceeds, and cancelling leaves the tenant untouched.
        if (!result.Canceled)
        {
            var response = await MainTenantClient.DeleteTenant(id);
            if (response.Success)
            {
                Snackbar.Add("Tenant Delted Successfully", Severity.Success);
                // After a successful delete the list is fetched again from the server instead of
                // dropping the row locally.
                await GetAllTenant();
            }
            else
            {
                Snackbar.Add(response.Message, Severity.Error);
            }
        }
    }
}

using Blazored.Toast.Configuration;
using Blazored.Toast.Services;
using DevExpress.Blazor;
using Microsoft.AspNetCore.Components;
using LorraDex.BlazorPlate.Consumers.General.Inventories;
using LorraDex.BlazorPlate.Consumers.General.Settings;
using LorraDex.BlazorPlate.Models;
using LorraDex.BlazorPlate.Models.General;
using LorraDex.BlazorPlate.Models.InventoryModule;
using LorraDex.BlazorPlate.Pages.Modules.Shared;
using LorraDex.BlazorPlate.Services;

namespace LorraDex.BlazorPlate.Pages.Modules.SellaFen.Components.Settings;

public partial class SelectPrePaymentItem
{
    [Inject] LoadingService LoadingService { get; set; }
    [Inject] IInventoryClient InventoryClient { get; set; }
    [Inject] IToastService ToastService { get; set; }
    [Inject] ISettingClient SettingClient { get; set; }
    private List<InventoryDropDown> InventoryDropDowns = new();
    private Setting PrePaymentSettingModel = new Setting();

    string itemChoose = "Vælg Item";

    private string SelectedItem { get; set; }

    /// <summary>
    /// The loading flag is set for both requests and cleared at the end, also when one throws.
    /// </summary>
    protected override async Task OnInitializedAsync()
    {
        LoadingService.IsLoading = true;
        itemChoose = "Loading...";
        try
        {
            //get inventory list to show
            var res = await InventoryClient.GetInventoryDropDownModel();
            if (res.Success)
            {
                InventoryDropDowns = res.Data;
            }
            else
            {
                ToastService.ShowError(res.Message);
            }
            // Restore the placeholder after the list request finishes, whether it succeeded or failed.
            itemChoose = "Vælg Item";

            //get previous saved config
            var data = await SettingClient.GetSettingByModuleAndSubModule("POS", "PrePaymentItem");
            if (data.Success)
            {
                PrePaymentSettingModel = data.Data;
                // Text1 holds the chosen item's Item value, the same field the combo box binds as its
                // value, so the earlier choice shows as selected.
                SelectedItem = PrePaymentSettingModel.Text1;
            }
        }
        catch (Exception e)
        {
            // A request that throws is shown as an error, and the placeholder and the loading
            // flag are restored all the same.
            itemChoose = "Vælg Item";
            ToastService.ShowError(e.Message);
        }
        LoadingService.IsLoading = false;
    }

    private async Task SavePrePaymentItem()
    {
        ResponseModel<Setting> res = new ResponseModel<Setting>();
        try
        {
            // Nothing is sent while no item is chosen, whether null or empty.
            if (string.IsNullOrEmpty(SelectedItem))
            {
                ToastService.ShowError("Vælg en Item");
                return;
            }
            // Update only when a stored setting with a positive Id was loaded or created; otherwise a new row
            // is created, so a load that failed or returned no record leads to an insert.
            if (PrePaymentSettingModel != null && PrePaymentSettingModel.Id > 0)
            {
                PrePaymentSettingModel.Text1 = SelectedItem;
                PrePaymentSettingModel.DateUpdated = DateTime.Now;
               
                res = await SettingClient.UpdateSetting(PrePaymentSettingModel);
            }
            else
            {
                PrePaymentSettingModel = new Setting();
                PrePaymentSettingModel.ModuleName = "POS";
                PrePaymentSettingModel.SubModuleName = "PrePaymentItem";
                PrePaymentSettingModel.Text1 = SelectedItem;
                PrePaymentSettingModel.DateCreated = DateTime.Now;
                
                res = await SettingClient.CreateSetting(PrePaymentSettingModel);
                PrePaymentSettingModel.Id = res.Data?.Id ?? 0;
            }
            if (res.Success)
            {
                ToastService.ShowSuccess("PrePayment er gemt");
            }
            else
            {
                ToastService.ShowError(res.Message);
            }
        }
        catch (Exception e)
        {
            ToastService.ShowError(e.Message);
        }

    }
}

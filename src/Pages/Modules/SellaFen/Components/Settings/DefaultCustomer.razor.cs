/*
 * Lets a user choose a default customer from a searchable combo box and save it as a setting
 * record. On initialization it loads the customer list and the stored setting for module "POS" and
 * sub-module "StanderCustomer", and puts that setting's Text1 into SelectedCustomer. The combo box
 * writes SelectedCustomer, and the save button reads it. CustomerSettingModel is shared between
 * loading and saving: a positive Id means the save updates that record, otherwise it creates one.
 * The form also renders a SelectPrePaymentItem with no parameters below the button.
 */
using System.Linq.Expressions;
using Blazored.FluentValidation;
using Blazored.Toast.Services;
using DevExpress.Blazor;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using LorraDex.BlazorPlate.Consumers.CustomerModule;
using LorraDex.BlazorPlate.Models;
using LorraDex.BlazorPlate.Models.CustomerModule;
using LorraDex.BlazorPlate.Pages.Modules.Shared;
using LorraDex.BlazorPlate.Services;
using ISettingClient = LorraDex.BlazorPlate.Consumers.General.Settings.ISettingClient;
using Setting = LorraDex.BlazorPlate.Models.General.Setting;


namespace LorraDex.BlazorPlate.Pages.Modules.SellaFen.Components.Settings;
[Layout(typeof(SellaFenLayout))]

public class DefaultCustomer : ComponentBase
{



    /// <summary>
    /// Both lists stay empty until the customer request succeeds, and then they refer to the same
    /// list object.
    /// </summary>
    List<CustomerDropDownModel> CustomerList = new();
    List<CustomerDropDownModel> AllCustomerList = new();


    [Inject] private ICustomerClient CustomerClient { get; set; }
    [Inject] private IToastService ToastService { get; set; }
    [Inject] private ISettingClient SettingClient { get; set; }
    [Inject] private LoadingService LoadingService { get; set; }


    Setting CustomerSettingModel = new Setting();
    
    /// <summary>
    /// Used as the combo box's NullText, so it changes to "Loading..." while the data loads and
    /// back to this placeholder afterwards.
    /// </summary>
    string? customerchoose = "Vælg kunde";
    string? SelectedCustomer { get; set; }



    protected override async Task OnInitializedAsync()
    {
        // The flag is cleared only after the try/catch, so it is reset whether the requests
        // succeed, fail or throw.
        LoadingService.IsLoading = true;
        customerchoose = "Loading...";
        try
        {
            var customerResponse = await CustomerClient.GetCustomerDropDownList();
            if (customerResponse.Success)
            {
                // On failure nothing is assigned, so the combo box keeps its empty initial list
                // and only a toast explains why.
                CustomerList = customerResponse.Data;
                AllCustomerList = customerResponse.Data;
            }
            else
            {
                ToastService.ShowError(customerResponse.Message);
            }
            customerchoose = "Vælg kunde";

            //Load standerd Customer
            var settingResponse = await SettingClient.GetSettingByModuleAndSubModule("POS", "StanderCustomer");
            // A failed setting load shows no toast, so SelectedCustomer stays null and the combo
            // box shows its placeholder.
            if (settingResponse.Success)
            {
                CustomerSettingModel = settingResponse.Data;
                SelectedCustomer = CustomerSettingModel.Text1;
            }
        }
        catch (Exception ex)
        {
            // A request that throws (a timeout, say) is shown as an error like a failed one,
            // and the placeholder and the loading flag are restored all the same.
            customerchoose = "Vælg kunde";
            ToastService.ShowError(ex.Message);
        }
        LoadingService.IsLoading = false;
    }

  

    private async Task SaveDefaultCustomer()
    {

        var saveResponse = new ResponseModel<Setting>();
        try
        {
            // This guard runs before any request, so an empty choice never reaches the setting
            // client.
            if (string.IsNullOrEmpty(SelectedCustomer))
            {
                ToastService.ShowError("Vælg en kunde");
                return;
            }
            

            // Only a loaded or created setting with a positive Id is updated; a failed load leaves the blank
            // Setting from the field initializer with no positive Id, so saving creates a new
            // record instead.
            if (CustomerSettingModel != null && CustomerSettingModel.Id > 0)
            {
                CustomerSettingModel.Text1 = SelectedCustomer;
                CustomerSettingModel.DateUpdated = DateTime.Now;
                saveResponse = await SettingClient.UpdateSetting(CustomerSettingModel);
            }
            else
            { 
                // Replaces the unsaved object so the new record carries only the module,
                // sub-module, chosen customer and creation time.
                CustomerSettingModel=new Setting();
                CustomerSettingModel.ModuleName = "POS";
                CustomerSettingModel.SubModuleName = "StanderCustomer";
                CustomerSettingModel.Text1 = SelectedCustomer;
                CustomerSettingModel.DateCreated = DateTime.Now;


                saveResponse = await SettingClient.CreateSetting(CustomerSettingModel);
                // Keeping the returned Id sends the next save down the update path. For example,
                // if creation returns Id 7, the next click updates record 7. If Data is null, the
                // Id stays 0 and the next click creates again.
                CustomerSettingModel.Id = saveResponse.Data?.Id ?? 0;
            }

            if (saveResponse.Success)
            {
              
                ToastService.ShowSuccess("Standard kunden er gemt");
               


            }
            else
            {
                ToastService.ShowError(saveResponse.Message);
            }
        }
        catch (Exception ex)
        {

            ToastService.ShowError(ex.Message);
        }

    }

    /// <summary>
    /// Sequence numbers are fixed constants because render-tree diffing matches elements by them,
    /// so they must not be computed at runtime.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<DxFormLayout>(0);
        builder.AddAttribute(1, "ChildContent", (RenderFragment)(layout =>
        {
            layout.OpenComponent<DxFormLayoutItem>(2);
            layout.AddAttribute(3, "ColSpanSm", 12);
            layout.AddAttribute(4, "Caption", "Standard kunde:");
            layout.AddAttribute(5, "ChildContent", (RenderFragment<object>)(context => item =>
            {
                item.OpenComponent<DxComboBox<CustomerDropDownModel, string>>(6);
                item.AddAttribute(7, "FilteringMode", DataGridFilteringMode.Contains);
                item.AddAttribute(8, "Data", CustomerList);
                item.AddAttribute(9, "TextFieldName", "CustomerWithName");
                // The stored value is each item's Customer property, while the list shows
                // CustomerWithName, so Text1 holds the Customer value.
                item.AddAttribute(10, "ValueFieldName", "Customer");
                item.AddAttribute(11, "NullText", customerchoose);
                item.AddAttribute(12, "ListRenderMode", ListRenderMode.Virtual);
                item.AddAttribute(13, "Value", SelectedCustomer);
                // Value, ValueChanged and ValueExpression together form the same triple that
                // @bind-Value would generate, keeping SelectedCustomer and the combo box in step.
                item.AddAttribute(14, "ValueChanged", EventCallback.Factory.Create<string>(this, (string value) =>
                {
                    SelectedCustomer = value;
                }));
                item.AddAttribute(15, "ValueExpression", (Expression<Func<string>>)(() => SelectedCustomer));
                item.CloseComponent();
            }));
            layout.CloseComponent();

            layout.OpenComponent<DxFormLayoutItem>(17);
            layout.AddAttribute(18, "ColSpanSm", 2);
            layout.AddAttribute(19, "ChildContent", (RenderFragment<object>)(context => item =>
            {
                item.OpenComponent<DxButton>(20);
                // The callback is created with this component as receiver, so the component
                // re-renders after SaveDefaultCustomer's task completes.
                item.AddAttribute(21, "Click", EventCallback.Factory.Create<MouseEventArgs>(this, SaveDefaultCustomer));
                item.AddAttribute(22, "RenderStyle", ButtonRenderStyle.Primary);
                item.AddAttribute(23, "RenderStyleMode", ButtonRenderStyleMode.Contained);
                item.AddAttribute(24, "Text", "Gem");
                item.AddAttribute(25, "SizeMode", SizeMode.Medium);
                item.CloseComponent();
            }));
            layout.CloseComponent();

            layout.OpenComponent<SelectPrePaymentItem>(27);
            layout.CloseComponent();
        }));
        builder.CloseComponent();
    }
    
}

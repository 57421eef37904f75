/*
 * Edits one stored SMS setting made up of a user name, a password and a sender, through a
 * validated form. On initialization it asks ISettingClient for the setting under a fixed module
 * and submodule pair. If one exists, it keeps that setting in SMSSettingModel and copies its Id
 * and Text1–Text3 into the form model. On a valid submit, SaveDetails either updates the kept
 * Setting or creates a new one under the same pair, then reports the outcome in a snackbar.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Routing;
using MudBlazor;
using System.ComponentModel.DataAnnotations;
using System.Linq.Expressions;
using System.Net.Http;
using LorraDex.AppResources;
using LorraDex.BlazorPlate.Consumers.General.Settings;
using LorraDex.BlazorPlate.Models;
using LorraDex.BlazorPlate.Models.General;
using Microsoft.Extensions.Options;
using System;


namespace LorraDex.BlazorPlate.Pages.General.SMSModule
{
    [Route("/general/smsintegration")]
    public class SMSIntegration : ComponentBase
    {
        [Inject] private ISnackbar Snackbar { get; set; } = null!;
        [Inject]
        private ISettingClient SettingClient { get; set; } = null!;


        /// <summary>
        /// Bound to the form. Id stays 0 until a stored setting is loaded or created, and SaveDetails
        /// reads that 0 as "create".
        /// </summary>
        private SMSIntegrationModel sMSIntegrationModel = new SMSIntegrationModel();
        /// <summary>
        /// Holds the backing Setting record, whose Text1, Text2 and Text3 carry the user name,
        /// password and sender. Keeping the loaded instance means an update sends back its other
        /// fields as they were loaded.
        /// </summary>
        private Setting SMSSettingModel = new Setting();

        protected override async Task OnInitializedAsync()
        {
            // These two strings must match the ones set in SaveDetails' create branch, or a
            // created setting would not be found on the next visit.
            var smsSettings = await SettingClient.GetSettingByModuleAndSubModule("SMSIntegrationS", "UnitTel");
            // If the call fails or no setting exists, nothing is reported, and the form stays
            // blank with Id 0, so the first save creates a record.
            if (smsSettings.Success)
            {
                if (smsSettings.Data != null)
                {
                    SMSSettingModel = smsSettings.Data;
                    sMSIntegrationModel.Id = smsSettings.Data.Id;
                    sMSIntegrationModel.UserName = smsSettings.Data.Text1;
                    sMSIntegrationModel.Password = smsSettings.Data.Text2;
                    sMSIntegrationModel.From = smsSettings.Data.Text3;
                }
            }
        }

        /// <summary>
        /// Runs only through OnValidSubmit, so the three Required fields are filled by the time it
        /// runs. A loaded or created Id updates the row; otherwise a new row is created.
        /// </summary>
        protected async Task SaveDetails()
        {
            try
            {
                if(sMSIntegrationModel == null)
                {
                    Snackbar.Add("Please fill all the fields", Severity.Error);
                    return;
                }
                ResponseModel<Setting> saveResult;
                // Id is above 0 once OnInitializedAsync found a stored setting or a save created one.
                if (sMSIntegrationModel.Id > 0)
                {
                    SMSSettingModel.Text1 = sMSIntegrationModel.UserName;
                    SMSSettingModel.Text2 = sMSIntegrationModel.Password;
                    SMSSettingModel.Text3 = sMSIntegrationModel.From;
                    // Updates stamp DateUpdated and creates stamp DateCreated, both with local
                    // time from DateTime.Now.
                    SMSSettingModel.DateUpdated = DateTime.Now;
                    saveResult = await SettingClient.UpdateSetting(SMSSettingModel);
                }
                else
                {
                    // A new record is built from scratch under the same module and submodule pair
                    // that the lookup uses.
                    Setting setting = new Setting();
                    setting.ModuleName = "SMSIntegrationS";
                    setting.SubModuleName = "UnitTel";
                    setting.Text1 = sMSIntegrationModel.UserName;
                    setting.Text2 = sMSIntegrationModel.Password;
                    setting.Text3 = sMSIntegrationModel.From;
                    setting.DateCreated = DateTime.Now;
                    saveResult = await SettingClient.CreateSetting(setting);
                    if (saveResult.Success)
                    {
                        // Kept, so the next save in this visit updates the created row.
                        SMSSettingModel = saveResult.Data;
                        sMSIntegrationModel.Id = saveResult.Data.Id;
                    }
                }
                // saveResult comes from whichever branch ran, so one message covers both create
                // and update.
                if (saveResult.Success)
                {
                    Snackbar.Add("Data saved Successfully", Severity.Success);
                }
                else
                {
                    Snackbar.Add(saveResult.Message, Severity.Error);
                }

            }
            catch (Exception)
            {
                throw;
            }
        }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // EditForm wraps sMSIntegrationModel in an EditContext. The DataAnnotationsValidator
            // below checks the model's [Required] attributes against that context.
            builder.OpenComponent<EditForm>(0);
            builder.AddAttribute(1, "Model", sMSIntegrationModel);
            // OnValidSubmit fires only after validation passes. An invalid submit shows field
            // messages and never reaches SaveDetails.
            builder.AddAttribute(2, "OnValidSubmit", EventCallback.Factory.Create<EditContext>(this, SaveDetails));
            builder.AddAttribute(3, "ChildContent", (RenderFragment<EditContext>)(context => formBuilder =>
            {
                formBuilder.OpenComponent<DataAnnotationsValidator>(4);
                formBuilder.CloseComponent();
                formBuilder.OpenComponent<MudCard>(5);
                formBuilder.AddAttribute(6, "ChildContent", (RenderFragment)(cardBuilder =>
                {
                    cardBuilder.OpenComponent<MudCardContent>(7);
                    cardBuilder.AddAttribute(8, "ChildContent", (RenderFragment)(contentBuilder =>
                    {
                        contentBuilder.OpenComponent<MudGrid>(9);
                        contentBuilder.AddAttribute(10, "ChildContent", (RenderFragment)(gridBuilder =>
                        {
                            // AddTextField reuses sequence numbers 0–7 on each call. Giving each
                            // call its own region puts those numbers in a separate scope, so the
                            // diff keeps the three fields apart.
                            gridBuilder.OpenRegion(11);
                            // Each field is passed as an expression for For, which links
                            // validation messages to that field, as its current value, and as a
                            // setter for edits.
                            AddTextField(gridBuilder, "UserName", () => sMSIntegrationModel.UserName, sMSIntegrationModel.UserName, value => sMSIntegrationModel.UserName = value);
                            gridBuilder.CloseRegion();
                            gridBuilder.OpenRegion(12);
                            AddTextField(gridBuilder, "Password", () => sMSIntegrationModel.Password, sMSIntegrationModel.Password, value => sMSIntegrationModel.Password = value);
                            gridBuilder.CloseRegion();
                            gridBuilder.OpenRegion(13);
                            AddTextField(gridBuilder, "From", () => sMSIntegrationModel.From, sMSIntegrationModel.From, value => sMSIntegrationModel.From = value);
                            gridBuilder.CloseRegion();
                        }));
                        contentBuilder.CloseComponent();
                    }));
                    cardBuilder.CloseComponent();
                    cardBuilder.OpenComponent<MudCardActions>(14);
                    cardBuilder.AddAttribute(15, "Class", "d-flex justify-space-between");
                    cardBuilder.AddAttribute(16, "ChildContent", (RenderFragment)(actionsBuilder =>
                    {
                        actionsBuilder.OpenComponent<MudButton>(17);
                        actionsBuilder.AddAttribute(18, "Color", Color.Success);
                        actionsBuilder.AddAttribute(19, "Variant", Variant.Filled);
                        actionsBuilder.AddAttribute(20, "ButtonType", ButtonType.Submit);
                        actionsBuilder.AddAttribute(21, "ChildContent", (RenderFragment)(buttonBuilder =>
                        {
                            buttonBuilder.AddContent(22, "Save");
                        }));
                        actionsBuilder.CloseComponent();
                    }));
                    cardBuilder.CloseComponent();
                }));
                formBuilder.CloseComponent();
            }));
            builder.CloseComponent();
        }

        /// <summary>
        /// Adds a grid item with a text field that is half width from the lg breakpoint up (lg =
        /// 6). Because its sequence numbers are fixed, each call needs its own
        /// OpenRegion/CloseRegion.
        /// </summary>
        private void AddTextField(RenderTreeBuilder builder, string label, Expression<Func<string>> forField, string value, Action<string> setValue)
        {
            builder.OpenComponent<MudItem>(0);
            builder.AddAttribute(1, "lg", 6);
            builder.AddAttribute(2, "ChildContent", (RenderFragment)(itemBuilder =>
            {
                itemBuilder.OpenComponent<MudTextField<string>>(3);
                itemBuilder.AddAttribute(4, "For", forField);
                itemBuilder.AddAttribute(5, "Label", label);
                itemBuilder.AddAttribute(6, "Value", value);
                // The callback's receiver is this component, so after setValue writes the model
                // the component re-renders and the field gets the new Value.
                itemBuilder.AddAttribute(7, "ValueChanged", EventCallback.Factory.Create<string>(this, setValue));
                itemBuilder.CloseComponent();
            }));
            builder.CloseComponent();
        }

    }

    /// <summary>
    /// The form model. Id is not shown in the form; it only tells SaveDetails whether to update or
    /// create.
    /// </summary>
    public class SMSIntegrationModel
    {
        public int Id { get; set; }        
        /// <summary>
        /// With default settings, Required rejects null, empty and whitespace-only strings, and the
        /// same holds for Password and From below.
        /// </summary>
        [Required]
        public string UserName { get; set; }
        [Required]
        public string Password { get; set; }
        [Required]
        public string From { get; set; }
    }
}

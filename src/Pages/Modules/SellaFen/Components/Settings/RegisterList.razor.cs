/*
 * Code-behind for a Blazor settings page that lists registers in a DevExpress grid, with a popup
 * to create or edit one and a popup to confirm deleting one. OnInitialized fills the terminal and
 * MobilePay option lists and builds the grid's paged data source. The Registers field is the
 * shared working record: the popup-opening methods set it, and the save and delete methods send it
 * through the register client. After a successful call, the grid reloads and the field is reset.
 * Failures and exceptions are shown as error toasts.
 */
using Blazored.Toast.Services;
using DevExpress.Blazor;
using Microsoft.AspNetCore.Components;
using LorraDex.BlazorPlate.Consumers.SellaFen.Register;
using LorraDex.BlazorPlate.Enums;
using LorraDex.BlazorPlate.Models;
using LorraDex.BlazorPlate.Models.SellaFen;
using LorraDex.BlazorPlate.Providers;

namespace LorraDex.BlazorPlate.Pages.Modules.SellaFen.Components.Settings;
public partial class RegisterList
{
    [Inject]
    private IRegisterClient RegisterClient { get; set; }
    [Inject]
    private IToastService ToastService { get; set; }
    [Inject]
    private IServiceProvider ServiceProvider { get; set; }
    /// <summary>
    /// Working record shared by the edit and delete popups; replaced with an empty instance after
    /// each successful save or delete.
    /// </summary>
    Models.SellaFen.Registers Registers = new Models.SellaFen.Registers();
    private string PopHeadText;
    private string PopButtonText;
    /// <summary>
    /// Grid reference, reloaded after a successful save or delete so the list shows the server's
    /// current data.
    /// </summary>
    private DxGrid DxGrid;
    private object Data;
    protected override void OnInitialized()
    {
        try
        {
            // The combo box binds the register's POSTerminal to TerminalEnum, so each number here
            // must match the value the grid compares against Registers.POSTerminal; list order is
            // only display order, which is why Manuel comes before Bambora.
            TerminalModels.Add(new()
            {
                TerminalName = "Ingen",
                TerminalEnum = (int)POSTerminalEnum.None
            });
            TerminalModels.Add(new()
            {
                TerminalName = "Manuel",
                TerminalEnum = (int)POSTerminalEnum.Mannuly
            });
            TerminalModels.Add(new()
            {
                TerminalName = "Bambora",
                TerminalEnum = (int)POSTerminalEnum.Bambora
            });


            // Enum values here must match Registers.POSMobilePay, which the grid uses to label
            // the MobilePay column.
            MobilePayModels.Add(new()
            {
                Name = "Ingen",
                Enum = (int)POSMobilePayEnum.None
            });
            MobilePayModels.Add(new()
            {
                Name = "Manuel",
                Enum = (int)POSMobilePayEnum.Mannuly
            });

            // Built once at startup; the grid loads its pages through this source from the given
            // endpoint.
            Data = new DevExpressCustomDataSource<Models.SellaFen.Registers>(ServiceProvider).Load("Register/GetRegisterListPagination");
        }
        catch (Exception ex)
        {
            // An exception here is shown as a toast instead of breaking the page render.
            ToastService.ShowError(ex.Message);
        }
    }
    private bool CreateUpdateRegistersPopup { get; set; }
    /// <summary>
    /// Header and button text depend only on whether an argument was passed, while the edited
    /// record depends on Id &gt; 0. For example, a register with Id 5 opens as "Opdater kasse" and
    /// is edited in place.
    /// </summary>
    private void CreateUpdateRegisters(Models.SellaFen.Registers register = null)
    {
        PopHeadText = register == null ? "Opret ny kasse" : "Opdater kasse";
        PopButtonText = register == null ? "Opret" : "Gem";
        if (register?.Id > 0)
        {
            Registers = register;
        }
        else
        {
            Registers = new();
        }
        CreateUpdateRegistersPopup = true;
    }
    private async Task SaveRegistersDetails()
    {
        try
        {
            ResponseModel<Models.SellaFen.Registers> result;
            // A positive Id means the record already exists and is updated; anything else, such as
            // a fresh record, is created.
            if (Registers != null && Registers.Id > 0)
            {
                result = await RegisterClient.UpdateRegister(Registers);
            }
            else
            {
                result = await RegisterClient.CreateRegister(Registers);
            }
            // On failure the popup stays open with the entered data, so the user can correct it
            // and save again.
            if (result.Success)
            {
                CreateUpdateRegistersPopup = false;
                DxGrid.Reload();
                Registers = new();
                ToastService.ShowSuccess("Data er gemt");
            }
            else
            {
                ToastService.ShowError(result.Message);
            }
        }
        catch (Exception ex)
        {
            ToastService.ShowError(ex.Message);
        }
    }


    private bool DeleteRegistersPop { get; set; }
    /// <summary>
    /// Only a register with a positive Id opens the confirmation; any other argument does nothing.
    /// </summary>
    private void DeleteRegistersPopup(Models.SellaFen.Registers register)
    {
        if (register?.Id > 0)
        {
            Registers = register;
            DeleteRegistersPop = true;
        }
    }
    private async Task DeleteRegisters()
    {
        // Checked again so a delete is never sent without a positive Id.
        if (Registers?.Id > 0)
        {
            try
            {
                var resService = await RegisterClient.DeleteRegister(Registers.Id);
                if (resService.Success)
                {
                    DeleteRegistersPop = false;
                    DxGrid.Reload();
                    Registers = new();
                    ToastService.ShowSuccess("Data er slettet");
                }
                else
                {
                    ToastService.ShowError(resService.Message);
                }
            }
            catch (Exception ex)
            {
                ToastService.ShowError(ex.Message);
            }
        }
    }

    /// <summary>
    /// Registers keeps the chosen record; the next popup-opening call overwrites it.
    /// </summary>
    private void CancelClick()
    {
        DeleteRegistersPop = false;
    }

    private List<TerminalModel> TerminalModels = new();
    private List<MobilePayModel> MobilePayModels = new();
    /// <summary>
    /// Pairs a display name with the int value of a POSTerminalEnum member for the terminal
    /// selector.
    /// </summary>
    public class TerminalModel
    {
        public string TerminalName { get; set; }
        public int TerminalEnum { get; set; }
    }
    /// <summary>
    /// Same pairing for POSMobilePayEnum values.
    /// </summary>
    public class MobilePayModel
    {
        public string Name { get; set; }
        public int Enum { get; set; }
    }
}

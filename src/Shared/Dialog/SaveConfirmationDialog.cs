/*
 * Fills in ConfirmationDialog's wording for saving, with the confirm button in the primary colour.
 */
using MudBlazor;
using LorraDex.AppResources;

namespace LorraDex.BlazorPlate.Shared.Dialog;

public class SaveConfirmationDialog : ConfirmationDialog
{
    protected override string Question => "Do you want to save the changes?";
    protected override string ConfirmText => Resource.Save;
    protected override Color ConfirmColor => Color.Primary;
}

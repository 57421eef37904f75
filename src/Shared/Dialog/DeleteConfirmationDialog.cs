/*
 * Fills in ConfirmationDialog's wording for deletion, with the confirm button in the error colour.
 */
using MudBlazor;
using LorraDex.AppResources;

namespace LorraDex.BlazorPlate.Shared.Dialog;

public class DeleteConfirmationDialog : ConfirmationDialog
{
    protected override string Question => "Are you sure you want to delete this item?";
    protected override string ConfirmText => Resource.Delete;
    protected override Color ConfirmColor => Color.Error;
}

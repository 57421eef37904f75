/*
 * Renders a MudDialog with a question and two buttons, taking its wording and confirm colour from
 * three abstract properties that each subclass supplies. The MudDialogInstance arrives as a
 * cascading parameter when the dialog is opened through MudBlazor's dialog service, and both
 * buttons end the dialog through it.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using MudBlazor;
using LorraDex.AppResources;

namespace LorraDex.BlazorPlate.Shared.Dialog;

/// <summary>
/// Asks the user to confirm an action: the confirm button closes the dialog with Ok(true), Cancel
/// cancels it, so the caller reads DialogResult.Canceled.
/// </summary>
public abstract class ConfirmationDialog : ComponentBase
{
    /// <summary>
    /// Null if the component is rendered outside a dialog, in which case either button click would
    /// throw.
    /// </summary>
    [CascadingParameter] private MudDialogInstance MudDialog { get; set; }

    protected abstract string Question { get; }
    protected abstract string ConfirmText { get; }
    protected abstract Color ConfirmColor { get; }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<MudDialog>(0);
        builder.AddAttribute(1, "DialogContent", (RenderFragment)(content =>
        {
            content.OpenComponent<MudText>(2);
            content.AddAttribute(3, "ChildContent", (RenderFragment)(text => text.AddContent(4, Question)));
            content.CloseComponent();
        }));
        builder.AddAttribute(5, "DialogActions", (RenderFragment)(actions =>
        {
            actions.OpenComponent<MudButton>(6);
            // Both callbacks take this component as receiver, so after a click this dialog
            // component is asked to re-render.
            actions.AddAttribute(7, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, () => MudDialog.Cancel()));
            actions.AddAttribute(8, "ChildContent", (RenderFragment)(button => button.AddContent(9, Resource.Cancel)));
            actions.CloseComponent();
            actions.OpenComponent<MudButton>(10);
            actions.AddAttribute(11, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, () => MudDialog.Close(DialogResult.Ok(true))));
            actions.AddAttribute(12, "Variant", Variant.Filled);
            actions.AddAttribute(13, "Color", ConfirmColor);
            actions.AddAttribute(14, "ChildContent", (RenderFragment)(button => button.AddContent(15, ConfirmText)));
            actions.CloseComponent();
        }));
        builder.CloseComponent();
    }
}

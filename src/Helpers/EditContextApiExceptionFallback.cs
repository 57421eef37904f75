using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using LorraDex.BlazorPlate.Models;

namespace LorraDex.BlazorPlate.Helpers;

/// <summary>
/// Sits inside an EditForm and puts the validation errors of an API reply on the form's fields,
/// so they show beside the fields and in the validation summary until the next submit.
/// </summary>
public class EditContextApiExceptionFallback : ComponentBase
{
    [CascadingParameter] private EditContext EditContext { get; set; }

    private ValidationMessageStore _messages;

    protected override void OnParametersSet()
    {
        if (_messages == null)
        {
            _messages = new ValidationMessageStore(EditContext);
            EditContext.OnValidationRequested += (_, _) => _messages.Clear();
        }
    }

    /// <summary>
    /// Each error's Name is the model property it belongs to.
    /// </summary>
    public void PopulateFormErrors(ApiErrorResponse apiErrorResponse)
    {
        _messages.Clear();
        foreach (var error in apiErrorResponse.ValidationErrors ?? new List<ValidationError>())
        {
            _messages.Add(EditContext.Field(error.Name), error.Reason);
        }
        EditContext.NotifyValidationStateChanged();
    }
}

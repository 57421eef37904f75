// Stand-in written for this project: the original validator component is not served by any
// registry here. It runs the form model's FluentValidation validator and puts the failures into
// the form's EditContext, so ValidationMessage/ValidationSummary show them and OnValidSubmit
// runs only for a valid model.
using FluentValidation;
using FluentValidation.Results;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;

namespace Blazored.FluentValidation;

public class FluentValidationValidator : ComponentBase, IDisposable
{
    [CascadingParameter] private EditContext EditContext { get; set; }

    private EditContext subscribedContext;
    private ValidationMessageStore messages;
    private IValidator validator;

    protected override void OnParametersSet()
    {
        if (EditContext == subscribedContext)
            return;

        Unsubscribe();
        subscribedContext = EditContext;
        messages = new ValidationMessageStore(EditContext);
        validator = null;
        EditContext.OnValidationRequested += ValidationRequested;
        EditContext.OnFieldChanged += FieldChanged;
    }

    private void ValidationRequested(object sender, ValidationRequestedEventArgs e)
    {
        messages.Clear();
        foreach (var failure in Validate())
            messages.Add(subscribedContext.Field(failure.PropertyName), failure.ErrorMessage);
        subscribedContext.NotifyValidationStateChanged();
    }

    private void FieldChanged(object sender, FieldChangedEventArgs e)
    {
        messages.Clear(e.FieldIdentifier);
        // The whole model is validated on each field change, while the public component validates
        // only the changed property.
        foreach (var failure in Validate())
        {
            var field = subscribedContext.Field(failure.PropertyName);
            if (field.Equals(e.FieldIdentifier))
                messages.Add(field, failure.ErrorMessage);
        }
        subscribedContext.NotifyValidationStateChanged();
    }

    private IEnumerable<ValidationFailure> Validate()
    {
        var model = subscribedContext.Model;
        validator ??= FindValidator(model.GetType());
        return validator.Validate(new ValidationContext<object>(model)).Errors;
    }

    // The AbstractValidator<TModel> in the model's assembly.
    private static IValidator FindValidator(Type modelType)
    {
        // Only the model's own assembly is searched and the first match taken; the public
        // component also has a Validator parameter and checks the service provider first.
        var validatorBase = typeof(AbstractValidator<>).MakeGenericType(modelType);
        var type = modelType.Assembly.GetTypes()
            .First(t => t.IsClass && !t.IsAbstract && !t.ContainsGenericParameters && validatorBase.IsAssignableFrom(t));
        return (IValidator)Activator.CreateInstance(type);
    }

    private void Unsubscribe()
    {
        if (subscribedContext == null)
            return;
        subscribedContext.OnValidationRequested -= ValidationRequested;
        subscribedContext.OnFieldChanged -= FieldChanged;
        messages.Clear();
    }

    public void Dispose() => Unsubscribe();
}

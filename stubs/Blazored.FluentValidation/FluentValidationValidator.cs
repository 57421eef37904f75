// Stand-in written for this project: the original validator component is not served by any
// registry here. It runs the form model's FluentValidation validator and puts the failures into
// the form's EditContext, so ValidationMessage/ValidationSummary show them and OnValidSubmit
// runs only for a valid model.
using System.Collections;
using System.Reflection;
using FluentValidation;
using FluentValidation.Results;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.Extensions.DependencyInjection;

namespace Blazored.FluentValidation;

public class FluentValidationValidator : ComponentBase, IDisposable
{
    [CascadingParameter] private EditContext EditContext { get; set; }

    [Inject] private IServiceProvider Services { get; set; }

    private EditContext subscribedContext;
    private ValidationMessageStore messages;
    private IValidator validator;

    protected override void OnParametersSet()
    {
        if (EditContext == null)
            throw new InvalidOperationException(
                $"{nameof(FluentValidationValidator)} needs a cascaded EditContext; put it inside an EditForm.");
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
            messages.Add(ToFieldIdentifier(failure.PropertyName), failure.ErrorMessage);
        subscribedContext.NotifyValidationStateChanged();
    }

    private void FieldChanged(object sender, FieldChangedEventArgs e)
    {
        messages.Clear(e.FieldIdentifier);
        foreach (var failure in Validate())
        {
            var field = ToFieldIdentifier(failure.PropertyName);
            if (field.Equals(e.FieldIdentifier))
                messages.Add(field, failure.ErrorMessage);
        }
        subscribedContext.NotifyValidationStateChanged();
    }

    private IEnumerable<ValidationFailure> Validate()
    {
        var model = subscribedContext.Model;
        validator ??= FindValidator(model.GetType())
            ?? throw new InvalidOperationException($"No FluentValidation validator found for {model.GetType().FullName}.");
        return validator.Validate(new ValidationContext<object>(model)).Errors;
    }

    // An IValidator<TModel> from DI, else an AbstractValidator<TModel> in the model's assembly.
    private IValidator FindValidator(Type modelType)
    {
        if (Services.GetService(typeof(IValidator<>).MakeGenericType(modelType)) is IValidator registered)
            return registered;

        var validatorBase = typeof(AbstractValidator<>).MakeGenericType(modelType);
        var type = modelType.Assembly.GetTypes()
            .FirstOrDefault(t => t.IsClass && !t.IsAbstract && !t.ContainsGenericParameters && validatorBase.IsAssignableFrom(t));
        return type == null ? null : (IValidator)ActivatorUtilities.CreateInstance(Services, type);
    }

    // Turns a path such as "References[0].Name" into the object that holds the last property and its name.
    private FieldIdentifier ToFieldIdentifier(string propertyPath)
    {
        object owner = subscribedContext.Model;
        var parts = propertyPath.Split('.');
        for (var i = 0; i < parts.Length - 1 && owner != null; i++)
        {
            var part = parts[i];
            var bracket = part.IndexOf('[');
            var name = bracket < 0 ? part : part[..bracket];
            owner = owner.GetType().GetProperty(name, BindingFlags.Public | BindingFlags.Instance)?.GetValue(owner);
            if (bracket >= 0 && owner is IEnumerable items)
            {
                var index = int.Parse(part[(bracket + 1)..part.IndexOf(']')]);
                owner = items is IList list ? list[index] : items.Cast<object>().ElementAt(index);
            }
        }
        return owner == null
            ? new FieldIdentifier(subscribedContext.Model, propertyPath)
            : new FieldIdentifier(owner, parts[^1]);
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

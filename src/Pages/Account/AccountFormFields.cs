/*
 * Adds a MudTextField bound to one string property, so each account form needs one call per field
 * instead of eight attributes. The For expression ties the field to the EditForm's validation
 * messages. ValueChanged writes the new value back through setValue on the receiver component.
 */
using System.Linq.Expressions;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using MudBlazor;

namespace LorraDex.BlazorPlate.Pages.Account;

/// <summary>
/// The outlined text field the account pages' forms are made of, bound to one model property.
/// </summary>
internal static class AccountFormFields
{
    public static void AddTextField(this RenderTreeBuilder builder, ComponentBase receiver, int sequence, string label,
        Expression<Func<string>> field, string value, Action<string> setValue, InputType inputType = InputType.Text)
    {
        // The region gives the field its own sequence space, so callers pass one sequence per
        // field and the inner numbers 0 to 7 never clash with theirs.
        builder.OpenRegion(sequence);
        builder.OpenComponent<MudTextField<string>>(0);
        builder.AddAttribute(1, "Label", label);
        builder.AddAttribute(2, "Variant", Variant.Outlined);
        builder.AddAttribute(3, "InputType", inputType);
        builder.AddAttribute(4, "For", field);
        builder.AddAttribute(5, "Value", value);
        // Created against the receiver so that the component re-renders after setValue has run.
        builder.AddAttribute(6, "ValueChanged", EventCallback.Factory.Create(receiver, setValue));
        builder.AddAttribute(7, "Class", "mb-3");
        builder.CloseComponent();
        builder.CloseRegion();
    }
}

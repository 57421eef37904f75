// Stand-in for the DevExpress components, written for this project: small types shared by the
// components.
using System.Globalization;
using System.Linq.Expressions;
using System.Reflection;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;

namespace DevExpress.Blazor;

/// <summary>What a popup hands to its footer template.</summary>
public interface IPopupElementInfo { }

internal static class CssLength
{
    /// <summary>A bare number such as "800" is taken as pixels.</summary>
    public static string Of(string length) =>
        double.TryParse(length, NumberStyles.Float, CultureInfo.InvariantCulture, out _) ? length + "px" : length;
}

internal static class FieldValue
{
    /// <summary>The value of the named public property of an item, or the item itself when no name is given.</summary>
    public static object Get(object item, string fieldName)
    {
        if (item == null || string.IsNullOrEmpty(fieldName))
            return item;
        return item.GetType().GetProperty(fieldName, BindingFlags.Public | BindingFlags.Instance)?.GetValue(item);
    }

    /// <summary>The value as text, through the format when the value takes one.</summary>
    public static string Format(object value, string format) =>
        value is IFormattable formattable && !string.IsNullOrEmpty(format)
            ? formattable.ToString(format, CultureInfo.CurrentCulture)
            : Convert.ToString(value, CultureInfo.CurrentCulture);
}

/// <summary>How the editors hand a new value on: to the bound callback, then to the form's validation.</summary>
internal static class EditorBinding
{
    public static async Task ChangeAsync<T>(EventCallback<T> changed, T value, Expression<Func<T>> expression, EditContext editContext)
    {
        await changed.InvokeAsync(value);
        if (expression != null && editContext != null)
            editContext.NotifyFieldChanged(FieldIdentifier.Create(expression));
    }

    /// <summary>The form's "valid"/"invalid"/"modified" class for the bound field, when there is a form.</summary>
    public static string ValidationCss<T>(Expression<Func<T>> expression, EditContext editContext) =>
        expression != null && editContext != null ? " " + editContext.FieldCssClass(FieldIdentifier.Create(expression)) : "";

    /// <summary>A value of another type (an enum, a byte, a number as text) turned into T.</summary>
    public static T ConvertTo<T>(object value)
    {
        if (value is T typed)
            return typed;
        if (value == null)
            return default;
        var target = Nullable.GetUnderlyingType(typeof(T)) ?? typeof(T);
        return (T)(target.IsEnum ? Enum.ToObject(target, value) : Convert.ChangeType(value, target, CultureInfo.InvariantCulture));
    }
}

internal interface IListEditorColumnOwner
{
    void Add(DxListEditorColumn column);
    void Remove(DxListEditorColumn column);
}

// Stand-in for the DevExpress components, written for this project.
namespace DevExpress.Blazor;

/// <summary>The value a form layout item with a field keeps; its content reads and changes it here.</summary>
public class ValueEditContext
{
    private readonly Action changed;

    internal ValueEditContext(Action changed) => this.changed = changed;

    public object Value { get; private set; }

    public void OnChanged(object value)
    {
        Value = value;
        changed();
    }
}

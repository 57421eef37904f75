using MudBlazor;

namespace LorraDex.BlazorPlate.Services;

/// <summary>
/// Holds the breadcrumb trail a page sets, for the layout to show.
/// </summary>
public class BreadcrumbService : IBreadcrumbService
{
    public event EventHandler BreadcrumbChanged;

    public List<BreadcrumbItem> BreadcrumbItems { get; set; } = new();

    public void Reset()
    {
        SetBreadcrumbItems(new List<BreadcrumbItem>());
    }

    public void SetBreadcrumbItems(List<BreadcrumbItem> breadcrumbItems)
    {
        BreadcrumbItems = breadcrumbItems;
        BreadcrumbChanged?.Invoke(this, EventArgs.Empty);
    }
}

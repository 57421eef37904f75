/*
 * Holds the current MudBlazor breadcrumb list, which can be set directly or through
 * SetBreadcrumbItems, along with Reset and a change event.
 */
using MudBlazor;

namespace LorraDex.BlazorPlate.Services;

public interface IBreadcrumbService
{
    event EventHandler BreadcrumbChanged;
    List<MudBlazor.BreadcrumbItem> BreadcrumbItems { get; set; }
    void Reset();
    void SetBreadcrumbItems(List<MudBlazor.BreadcrumbItem> breadcrumbItems);
}

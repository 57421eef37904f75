/*
 * Holds the id and name of the tenant shown for editing.
 */
namespace LorraDex.BlazorPlate.Features.MyTenant.Queries.GetTenantForEdit;

public class MyTenantForEdit
{
    public string Id { get; set; }
    public string Name { get; set; }
}

/*
 * Carries the id of the tenant to load for editing; null until set.
 */
namespace LorraDex.BlazorPlate.Features.Tenants.Queries.GetTenantForEdit;

public class GetTenantForEditQuery
{
    public string? Id { get; set; }
}

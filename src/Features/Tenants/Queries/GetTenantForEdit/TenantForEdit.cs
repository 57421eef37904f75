/*
 * Holds a tenant's id and name for editing, plus everything inherited from AuditableDto.
 */
using LorraDex.BlazorPlate.Models;

namespace LorraDex.BlazorPlate.Features.Tenants.Queries.GetTenantForEdit;

public class TenantForEdit : AuditableDto
{
    public string? Id { get; set; }
    public string? Name { get; set; }
}

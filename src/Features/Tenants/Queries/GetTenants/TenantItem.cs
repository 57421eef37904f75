/*
 * One tenant row in a list: id and name, plus AuditableDto's members.
 */
using LorraDex.BlazorPlate.Models;

namespace LorraDex.BlazorPlate.Features.Tenants.Queries.GetTenants;

public class TenantItem : AuditableDto
{
    public string? Id { get; set; }
    public string? Name { get; set; }
}

/*
 * Wraps a paged list of tenant rows; default! leaves it null until assigned.
 */
using LorraDex.BlazorPlate.Models;

namespace LorraDex.BlazorPlate.Features.Tenants.Queries.GetTenants;
public class TenantsResponse
{
    public PagedList<TenantItem> Tenants { get; set; } = default!;
}

/*
 * Tenant list query that adds no members of its own to FilterableQuery.
 */
using LorraDex.BlazorPlate.Models;

namespace LorraDex.BlazorPlate.Features.Tenants.Queries.GetTenants;

public class GetTenantsQuery : FilterableQuery
{
}

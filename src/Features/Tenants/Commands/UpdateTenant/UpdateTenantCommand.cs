/*
 * An empty command type for updating a tenant, with no members.
 */
namespace LorraDex.BlazorPlate.Features.Tenants.Commands.UpdateTenant;

public class UpdateTenantCommand
{
}

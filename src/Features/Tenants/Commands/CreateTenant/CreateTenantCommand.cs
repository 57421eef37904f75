/*
 * An empty command type for creating a tenant, with no members.
 */
namespace LorraDex.BlazorPlate.Features.Tenants.Commands.CreateTenant;

public class CreateTenantCommand
{
}

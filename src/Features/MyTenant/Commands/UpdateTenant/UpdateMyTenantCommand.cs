/*
 * Holds the id and new name of the tenant being updated.
 */
namespace LorraDex.BlazorPlate.Features.MyTenant.Commands.UpdateTenant;

public class UpdateMyTenantCommand
{
    public string Id { get; set; }
    public string Name { get; set; }
}

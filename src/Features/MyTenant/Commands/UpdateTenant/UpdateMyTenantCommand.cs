namespace LorraDex.BlazorPlate.Features.MyTenant.Commands.UpdateTenant;

public class UpdateMyTenantCommand
{
}

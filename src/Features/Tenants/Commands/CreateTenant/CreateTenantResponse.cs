/*
 * Carries the message to show once a tenant has been created.
 */
namespace LorraDex.BlazorPlate.Features.Tenants.Commands.CreateTenant;

public class CreateTenantResponse
{
    public string SuccessMessage { get; set; }
}

namespace LorraDex.BlazorPlate.Features.MyTenant.Queries.GetTenantForEdit;

public class MyTenantForEdit
{
}

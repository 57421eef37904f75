/*
 * Request body for RolesClient.GetRolePermissions; it declares no members at all.
 */
namespace LorraDex.BlazorPlate.Features.Identity.Roles.Queries.GetRoleForEdit;

public class GetRolePermissionsForEditQuery
{
}

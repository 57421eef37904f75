/*
 * Declares an empty permissions query type that carries no fields.
 */
namespace LorraDex.BlazorPlate.Features.Identity.Permissions.Queries.GetPermissions;

public class GetPermissionsQuery
{
}

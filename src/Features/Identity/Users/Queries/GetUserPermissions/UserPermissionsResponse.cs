/*
 * Declares an empty user-permissions response type with no members to read.
 */
namespace LorraDex.BlazorPlate.Features.Identity.Users.Queries.GetUserPermissions;

public class UserPermissionsResponse
{
}

/*
 * Declares an empty permission grant-or-revoke command type with no fields.
 */
namespace LorraDex.BlazorPlate.Features.Identity.Users.Commands.GrantOrRevokeUserPermissions;

public class GrantOrRevokeUserPermissionsCommand
{
}

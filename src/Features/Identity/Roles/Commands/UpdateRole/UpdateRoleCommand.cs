/*
 * Request body for RolesClient.UpdateRole; it has no members, so it carries no fields.
 */
namespace LorraDex.BlazorPlate.Features.Identity.Roles.Commands.UpdateRole;

public class UpdateRoleCommand
{
}

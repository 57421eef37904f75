/*
 * Typed reply of RolesClient.CreateRole; it declares no members to read.
 */
namespace LorraDex.BlazorPlate.Features.Identity.Roles.Commands.CreateRole;

public class CreateRoleResponse
{
}

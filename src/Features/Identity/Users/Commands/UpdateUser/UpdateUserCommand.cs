/*
 * Declares an empty update-user command type that carries no fields.
 */
namespace LorraDex.BlazorPlate.Features.Identity.Users.Commands.UpdateUser;

public class UpdateUserCommand
{
}

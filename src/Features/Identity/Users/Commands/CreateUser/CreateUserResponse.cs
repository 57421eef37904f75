/*
 * Declares an empty create-user response type with no members to read.
 */
namespace LorraDex.BlazorPlate.Features.Identity.Users.Commands.CreateUser;

public class CreateUserResponse
{
}

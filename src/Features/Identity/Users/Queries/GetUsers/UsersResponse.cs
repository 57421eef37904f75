/*
 * Declares an empty user-list response type with no members to read.
 */
namespace LorraDex.BlazorPlate.Features.Identity.Users.Queries.GetUsers;

public class UsersResponse
{
}

/*
 * Declares an empty query type for loading a user for editing.
 */
namespace LorraDex.BlazorPlate.Features.Identity.Users.Queries.GetUserForEdit;

public class GetUserForEditQuery
{
}

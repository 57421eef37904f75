/*
 * Takes all of its members from FilterableQuery and adds none; RolesClient.GetRoles posts it.
 */
using LorraDex.BlazorPlate.Models;

namespace LorraDex.BlazorPlate.Features.Identity.Roles.Queries.GetRoles;

public class GetRolesQuery : FilterableQuery
{
}

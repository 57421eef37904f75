/*
 * Wraps role rows in a PagedList; this is the reply type of RolesClient.GetRoles.
 */
using LorraDex.BlazorPlate.Models;

namespace LorraDex.BlazorPlate.Features.Identity.Roles.Queries.GetRoles;

public class RolesResponse
{
    public PagedList<RoleItem> Roles { get; set; }
}

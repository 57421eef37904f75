/*
 * One row of the role list, holding nothing but the role name.
 */
namespace LorraDex.BlazorPlate.Features.Identity.Roles.Queries.GetRoles;

public class RoleItem
{
    public string Name { get; set; }
}

namespace LorraDex.BlazorPlate.Features.Identity.Manage.Queries.GetUser;

/// <summary>
/// The signed-in user's own profile; Email is shown but not edited.
/// </summary>
public class CurrentUserForEdit
{
    public string Email { get; set; }
    public string Name { get; set; }
    public string Surname { get; set; }
    public string JobTitle { get; set; }
    public string PhoneNumber { get; set; }
}

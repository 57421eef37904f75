/*
 * Profile fields posted by ManageClient.UpdateUserProfile; it has no email or id field.
 */
namespace LorraDex.BlazorPlate.Features.Identity.Manage.Commands.UpdateUserProfile;

public class UpdateUserProfileCommand
{
    public string Name { get; set; }
    public string Surname { get; set; }
    public string JobTitle { get; set; }
    public string PhoneNumber { get; set; }
}

/*
 * Carries the name, surname, email, password and password confirmation that
 * AccountsClient.Register posts to account/Register.
 */
namespace LorraDex.BlazorPlate.Features.Identity.Account.Commands.Register;

public class RegisterCommand
{
    public string Name { get; set; }
    public string Surname { get; set; }
    public string Email { get; set; }
    public string Password { get; set; }
    public string ConfirmPassword { get; set; }
}

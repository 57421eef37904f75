/*
 * Reply of AccountsClient.Register, holding only a success message string.
 */
namespace LorraDex.BlazorPlate.Features.Identity.Account.Commands.Register;

public class RegisterResponse
{
    public string SuccessMessage { get; set; }
}

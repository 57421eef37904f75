/*
 * Typed reply of AccountsClient.RegisterExternalLogin; it declares no members to read.
 */
namespace LorraDex.BlazorPlate.Features.Identity.Account.Commands.Login;

public class LoginResponse
{
}

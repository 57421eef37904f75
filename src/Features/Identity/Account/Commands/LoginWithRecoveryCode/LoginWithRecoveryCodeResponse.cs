/*
 * Typed reply of AccountsClient.LoginWithRecoveryCode; it declares no members to read.
 */
namespace LorraDex.BlazorPlate.Features.Identity.Account.Commands.LoginWithRecoveryCode;

public class LoginWithRecoveryCodeResponse
{
}

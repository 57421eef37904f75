/*
 * Typed reply of AccountsClient.ForgetPassword; it declares no members to read.
 */
namespace LorraDex.BlazorPlate.Features.Identity.Account.Commands.ForgotPassword;

public class ForgetPasswordResponse
{
}

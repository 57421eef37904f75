/*
 * Request body for AccountsClient.ResetPassword; it has no members, so it carries no fields.
 */
namespace LorraDex.BlazorPlate.Features.Identity.Account.Commands.ResetPassword;

public class ResetPasswordCommand
{
}

/*
 * Request body for AccountsClient.LoginWith2Fa; it has no members, so it carries no fields.
 */
namespace LorraDex.BlazorPlate.Features.Identity.Account.Commands.LoginWith2fa;

public class LoginWith2FaCommand
{
}

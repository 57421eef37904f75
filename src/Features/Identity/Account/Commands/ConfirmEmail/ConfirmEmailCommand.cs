/*
 * Request body for AccountsClient.ConfirmEmail; it has no members, so it carries no fields.
 */
namespace LorraDex.BlazorPlate.Features.Identity.Account.Commands.ConfirmEmail;

public class ConfirmEmailCommand
{
}

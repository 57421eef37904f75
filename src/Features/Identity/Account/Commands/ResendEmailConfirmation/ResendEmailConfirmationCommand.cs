/*
 * Request body for AccountsClient.ResendEmailConfirmation; it declares no members at all.
 */
namespace LorraDex.BlazorPlate.Features.Identity.Account.Commands.ResendEmailConfirmation;

public class ResendEmailConfirmationCommand
{
}

/*
 * Request body for AccountsClient.RefreshToken, whose reply is an AuthResponse; it has no members.
 */
namespace LorraDex.BlazorPlate.Features.Identity.Account.Commands.RefreshToken;

public class RefreshTokenCommand
{
}

namespace LorraDex.BlazorPlate.Features.Identity.Account.Commands.Register;

public class RegisterCommand
{
}

using FluentValidation;

namespace LorraDex.BlazorPlate.Features.Identity.Manage.Queries.GetUser;

/// <summary>
/// The profile form's rules: a name and a surname are required.
/// </summary>
public class CurrentUserForEditValidator : AbstractValidator<CurrentUserForEdit>
{
    public CurrentUserForEditValidator()
    {
        RuleFor(user => user.Name).NotEmpty();
        RuleFor(user => user.Surname).NotEmpty();
    }
}

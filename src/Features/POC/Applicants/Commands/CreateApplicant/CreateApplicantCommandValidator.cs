using FluentValidation;

namespace LorraDex.BlazorPlate.Features.POC.Applicants.Commands.CreateApplicant;

/// <summary>
/// An SSN of nine digits, both names, an applicant at least 18 years old, a height and a weight.
/// </summary>
public class CreateApplicantCommandValidator : AbstractValidator<CreateApplicantCommand>
{
    public CreateApplicantCommandValidator()
    {
        RuleFor(applicant => applicant.Ssn).InclusiveBetween(100000000, 999999999).WithMessage("The SSN must have 9 digits.");
        RuleFor(applicant => applicant.FirstName).NotEmpty();
        RuleFor(applicant => applicant.LastName).NotEmpty();
        RuleFor(applicant => applicant.DateOfBirth).NotEmpty()
            .LessThanOrEqualTo(_ => DateTime.Now.AddYears(-18)).WithMessage("The applicant must be at least 18 years old.");
        RuleFor(applicant => applicant.Height).GreaterThan(0);
        RuleFor(applicant => applicant.Weight).GreaterThan(0);
    }
}

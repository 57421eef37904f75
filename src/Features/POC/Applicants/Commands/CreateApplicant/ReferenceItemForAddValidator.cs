/*
 * Requires every new reference to have a name, a job title and a phone number. NotEmpty fails on
 * null, empty or whitespace-only strings.
 */
using FluentValidation;

namespace LorraDex.BlazorPlate.Features.POC.Applicants.Commands.CreateApplicant;

public class ReferenceItemForAddValidator : AbstractValidator<ReferenceItemForAdd>
{
    public ReferenceItemForAddValidator()
    {
        RuleFor(reference => reference.Name).NotEmpty();
        RuleFor(reference => reference.JobTitle).NotEmpty();
        RuleFor(reference => reference.Phone).NotEmpty();
    }
}

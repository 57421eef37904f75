/*
 * Applies the same three NotEmpty rules as ReferenceItemForAddValidator, so a reference that is
 * being edited must keep its name, job title and phone.
 */
using FluentValidation;

namespace LorraDex.BlazorPlate.Features.POC.Applicants.Commands.UpdateApplicant;

public class ReferenceItemForEditValidator : AbstractValidator<ReferenceItemForEdit>
{
    public ReferenceItemForEditValidator()
    {
        RuleFor(reference => reference.Name).NotEmpty();
        RuleFor(reference => reference.JobTitle).NotEmpty();
        RuleFor(reference => reference.Phone).NotEmpty();
    }
}

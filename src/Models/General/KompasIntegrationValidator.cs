using FluentValidation;

namespace LorraDex.BlazorPlate.Models.General;

/// <summary>
/// The Kompas integration form's rule: the token is required while the integration is switched on.
/// </summary>
public class KompasIntegrationValidator : AbstractValidator<KompasIntegration>
{
    public KompasIntegrationValidator()
    {
        RuleFor(kompas => kompas.KompasToken).NotEmpty().When(kompas => kompas.IsKompasIntegration);
    }
}

using FluentValidation;

namespace LorraDex.BlazorPlate.Models.General;

/// <summary>
/// The Kompas integration form's validator. It holds no rule: the page's own guard refuses a blank
/// token while the integration is switched on, and says so.
/// </summary>
public class KompasIntegrationValidator : AbstractValidator<KompasIntegration>
{
}

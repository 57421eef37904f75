namespace LorraDex.BlazorPlate.Features.POC.Applicants.Commands.UpdateApplicant;

public class UpdateApplicantCommand
{
    public string Id { get; set; }
    public int Ssn { get; set; }
    public string FirstName { get; set; }
    public string LastName { get; set; }
    public DateTime? DateOfBirth { get; set; }
    public decimal Height { get; set; }
    public decimal Weight { get; set; }
    /// <summary>Worked out from Height and Weight as on the form, so an edit sends its new BMI.</summary>
    public decimal Bmi => Height > 0 ? Math.Round(Weight / (Height / 100 * (Height / 100)), 1) : 0;
}

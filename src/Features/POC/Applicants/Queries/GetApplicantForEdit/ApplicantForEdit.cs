namespace LorraDex.BlazorPlate.Features.POC.Applicants.Queries.GetApplicantForEdit;

/// <summary>
/// A stored applicant, with its Bmi worked out from its height and weight.
/// </summary>
public class ApplicantForEdit
{
    public string Id { get; set; }
    public int Ssn { get; set; }
    public string FirstName { get; set; }
    public string LastName { get; set; }
    public DateTime? DateOfBirth { get; set; }
    public decimal Height { get; set; }
    public decimal Weight { get; set; }
    /// <summary>
    /// Worked out from Height and Weight, in kg / m² to one decimal; 0 without a height. The form
    /// shows it read-only, so what is set is ignored.
    /// </summary>
    public decimal Bmi
    {
        get => Height > 0 ? Math.Round(Weight / (Height / 100 * (Height / 100)), 1) : 0;
        set { }
    }
}

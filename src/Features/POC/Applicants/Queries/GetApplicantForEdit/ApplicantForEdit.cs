namespace LorraDex.BlazorPlate.Features.POC.Applicants.Queries.GetApplicantForEdit;

/// <summary>
/// A stored applicant, with the Bmi the API worked out from its height and weight.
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
    public decimal Bmi { get; set; }
}

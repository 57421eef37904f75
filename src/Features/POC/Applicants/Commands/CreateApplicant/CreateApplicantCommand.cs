namespace LorraDex.BlazorPlate.Features.POC.Applicants.Commands.CreateApplicant;

/// <summary>
/// An army applicant: height in centimetres, weight in kilograms. Bmi is worked out by the API.
/// </summary>
public class CreateApplicantCommand
{
    public int Ssn { get; set; }
    public string FirstName { get; set; }
    public string LastName { get; set; }
    public DateTime? DateOfBirth { get; set; }
    public decimal Height { get; set; }
    public decimal Weight { get; set; }
    public decimal Bmi { get; set; }
}

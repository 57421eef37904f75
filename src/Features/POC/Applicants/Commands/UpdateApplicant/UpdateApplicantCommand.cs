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
}

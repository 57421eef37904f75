namespace LorraDex.BlazorPlate.Features.POC.Applicants.Commands.CreateApplicant;

/// <summary>
/// A person who vouches for the applicant.
/// </summary>
public class ReferenceItemForAdd
{
    public string Id { get; set; }
    public string Name { get; set; }
    public string JobTitle { get; set; }
    public string Phone { get; set; }
}

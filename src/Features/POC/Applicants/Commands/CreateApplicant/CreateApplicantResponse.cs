/*
 * Reply of ApplicantsClient.CreateApplicant, holding only a success message string.
 */
namespace LorraDex.BlazorPlate.Features.POC.Applicants.Commands.CreateApplicant;

public class CreateApplicantResponse
{
    public string SuccessMessage { get; set; }
}

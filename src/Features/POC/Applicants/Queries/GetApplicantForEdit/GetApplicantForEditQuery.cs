/*
 * Carries the Id of the one applicant to fetch for editing.
 */
namespace LorraDex.BlazorPlate.Features.POC.Applicants.Queries.GetApplicantForEdit;

public class GetApplicantForEditQuery
{
    public string Id { get; set; }
}

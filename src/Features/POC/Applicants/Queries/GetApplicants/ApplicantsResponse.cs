/*
 * Holds one page of applicants; the paged list starts empty rather than null, so it can be
 * enumerated at once.
 */
using LorraDex.BlazorPlate.Features.POC.Applicants.Queries.GetApplicantForEdit;
using LorraDex.BlazorPlate.Models;

namespace LorraDex.BlazorPlate.Features.POC.Applicants.Queries.GetApplicants;

public class ApplicantsResponse
{
    public PagedList<ApplicantForEdit> Applicants { get; set; } = new();
}

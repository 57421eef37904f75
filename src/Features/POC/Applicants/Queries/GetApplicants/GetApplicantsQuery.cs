/*
 * An empty request type for listing applicants, with no members.
 */
namespace LorraDex.BlazorPlate.Features.POC.Applicants.Queries.GetApplicants;

public class GetApplicantsQuery
{
}

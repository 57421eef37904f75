/*
 * Declares the four applicant calls that ApplicantsClient implements, so callers can depend on
 * this interface rather than on the IHttpService-based class. Each call returns an
 * ApiResponseWrapper; only the update's wrapper carries a plain string.
 */
using LorraDex.BlazorPlate.Features.POC.Applicants.Commands.CreateApplicant;
using LorraDex.BlazorPlate.Features.POC.Applicants.Commands.UpdateApplicant;
using LorraDex.BlazorPlate.Features.POC.Applicants.Queries.GetApplicantForEdit;
using LorraDex.BlazorPlate.Features.POC.Applicants.Queries.GetApplicants;
using LorraDex.BlazorPlate.Models;

namespace LorraDex.BlazorPlate.Contracts.Consumers;

public interface IApplicantsClient
{
    Task<ApiResponseWrapper<ApplicantsResponse>> GetApplicants(GetApplicantsQuery request);
    Task<ApiResponseWrapper<ApplicantForEdit>> GetApplicant(GetApplicantForEditQuery request);
    Task<ApiResponseWrapper<CreateApplicantResponse>> CreateApplicant(CreateApplicantCommand request);
    Task<ApiResponseWrapper<string>> UpdateApplicant(UpdateApplicantCommand request);
}

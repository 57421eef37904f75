/*
 * Forwards the applicant list, single-applicant, create and update calls to applicants/{action}
 * through the injected IHttpService. Each returns its ApiResponseWrapper as received. Queries are
 * also sent as POST bodies, so paging and lookup data travel in the request body, not in the URL.
 */
using LorraDex.BlazorPlate.Contracts.Consumers;
using LorraDex.BlazorPlate.Contracts.Services;
using LorraDex.BlazorPlate.Features.POC.Applicants.Commands.CreateApplicant;
using LorraDex.BlazorPlate.Features.POC.Applicants.Commands.UpdateApplicant;
using LorraDex.BlazorPlate.Features.POC.Applicants.Queries.GetApplicantForEdit;
using LorraDex.BlazorPlate.Features.POC.Applicants.Queries.GetApplicants;
using LorraDex.BlazorPlate.Models;

namespace LorraDex.BlazorPlate.Consumers;

/// <summary>
/// Posts each request to applicants/{action}, as PermissionsClient does to permissions/.
/// </summary>
public class ApplicantsClient : IApplicantsClient
{
    private readonly IHttpService _httpService;

    public ApplicantsClient(IHttpService httpService)
    {
        _httpService = httpService;
    }

    public async Task<ApiResponseWrapper<ApplicantsResponse>> GetApplicants(GetApplicantsQuery request)
    {
        return await _httpService.Post<GetApplicantsQuery, ApplicantsResponse>("applicants/GetApplicants", request);
    }

    /// <summary>
    /// Fetches one applicant in the ApplicantForEdit shape, the type that ApplicantForEditValidator
    /// checks.
    /// </summary>
    public async Task<ApiResponseWrapper<ApplicantForEdit>> GetApplicant(GetApplicantForEditQuery request)
    {
        return await _httpService.Post<GetApplicantForEditQuery, ApplicantForEdit>("applicants/GetApplicant", request);
    }

    /// <summary>
    /// Unlike UpdateApplicant, creation returns a typed response that carries a success message.
    /// </summary>
    public async Task<ApiResponseWrapper<CreateApplicantResponse>> CreateApplicant(CreateApplicantCommand request)
    {
        return await _httpService.Post<CreateApplicantCommand, CreateApplicantResponse>("applicants/CreateApplicant", request);
    }

    /// <summary>
    /// The update's reply is only a string.
    /// </summary>
    public async Task<ApiResponseWrapper<string>> UpdateApplicant(UpdateApplicantCommand request)
    {
        return await _httpService.Post<UpdateApplicantCommand, string>("applicants/UpdateApplicant", request);
    }
}

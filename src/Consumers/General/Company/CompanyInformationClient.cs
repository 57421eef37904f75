/*
 * Reads and saves the company information record through the injected HTTP service. Each method
 * makes one request to a path relative to that service and returns the service's ResponseModel
 * unchanged.
 */
using LorraDex.BlazorPlate.Contracts.Services;
using LorraDex.BlazorPlate.Models;
using LorraDex.BlazorPlate.Models.General;

namespace LorraDex.BlazorPlate.Consumers.General.Company;

public class CompanyInformationClient : ICompanyInformationClient
{
    private readonly IHttpService _httpService;

    public CompanyInformationClient(IHttpService httpService)
    {
        _httpService = httpService;
    }

    public async Task<ResponseModel<CompanyInfoModel>> GetCompanyInformation()
    {
        return await _httpService.GetAsync<CompanyInfoModel>("Company/GetCompanyInformation");
    }

    /// <summary>
    /// Posts the whole model as the JSON body. The reply is read back as a CompanyInfoModel, so
    /// callers get the saved record rather than a bare status.
    /// </summary>
    public async Task<ResponseModel<CompanyInfoModel>> UpdateCompanyInformation(CompanyInfoModel companyInfoModel)
    {
        return await _httpService.PostAsJson<CompanyInfoModel>("Company/UpdateCompanyInformation", companyInfoModel);
    }
}

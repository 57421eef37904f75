/*
 * Declares reading and updating the company information record, both returning a CompanyInfoModel
 * inside a ResponseModel.
 */
using System.Threading.Tasks;
using LorraDex.BlazorPlate.Models;
using LorraDex.BlazorPlate.Models.General;

namespace LorraDex.BlazorPlate.Consumers.General.Company
{
    public interface ICompanyInformationClient
    {
        Task<ResponseModel<CompanyInfoModel>> GetCompanyInformation();
        Task<ResponseModel<CompanyInfoModel>> UpdateCompanyInformation(CompanyInfoModel companyInfoModel);
    }
}

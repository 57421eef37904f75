/*
 * Declares settings access keyed by a module and sub-module pair, plus create and update, each
 * returning the Setting inside a ResponseModel.
 */
using System.Threading.Tasks;
using LorraDex.BlazorPlate.Models;
using LorraDex.BlazorPlate.Models.General;

namespace LorraDex.BlazorPlate.Consumers.General.Settings
{
    public interface ISettingClient
    {
        Task<ResponseModel<Setting>> GetSettingByModuleAndSubModule(string module, string subModule);
        Task<ResponseModel<Setting>> CreateSetting(Setting setting);
        Task<ResponseModel<Setting>> UpdateSetting(Setting setting);
    }
}

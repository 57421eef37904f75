/*
 * Reads, creates and updates Setting records through the injected HTTP service. A setting is
 * looked up by its module and sub-module pair, and writes post the whole Setting as JSON.
 */
using LorraDex.BlazorPlate.Contracts.Services;
using LorraDex.BlazorPlate.Models;
using LorraDex.BlazorPlate.Models.General;

namespace LorraDex.BlazorPlate.Consumers.General.Settings;

public class SettingClient : ISettingClient
{
    private readonly IHttpService _httpService;

    public SettingClient(IHttpService httpService)
    {
        _httpService = httpService;
    }

    /// <summary>
    /// Both keys are interpolated straight into the query string. A null module or subModule
    /// becomes an empty value; for example, module "A" and a null subModule give
    /// "module=A&amp;subModule=".
    /// </summary>
    public async Task<ResponseModel<Setting>> GetSettingByModuleAndSubModule(string module, string subModule)
    {
        return await _httpService.GetAsync<Setting>(
            $"Setting/GetSettingByModuleAndSubModule?module={module}&subModule={subModule}");
    }

    public async Task<ResponseModel<Setting>> CreateSetting(Setting setting)
    {
        return await _httpService.PostAsJson<Setting>("Setting/CreateSetting", setting);
    }

    public async Task<ResponseModel<Setting>> UpdateSetting(Setting setting)
    {
        return await _httpService.PostAsJson<Setting>("Setting/UpdateSetting", setting);
    }
}

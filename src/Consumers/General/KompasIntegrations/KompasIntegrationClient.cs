/*
 * Fetches and updates the single KompasIntegration record with one call each on the injected HTTP
 * service. The update posts the full object and reads the same type back.
 */
using LorraDex.BlazorPlate.Contracts.Consumers.General.KompasIntegrations;
using LorraDex.BlazorPlate.Contracts.Services;
using LorraDex.BlazorPlate.Models;
using LorraDex.BlazorPlate.Models.General;

namespace LorraDex.BlazorPlate.Consumers.General.KompasIntegrations;

public class KompasIntegrationClient : IKompasIntegrationClient
{
    private readonly IHttpService _httpService;

    public KompasIntegrationClient(IHttpService httpService)
    {
        _httpService = httpService;
    }

    public async Task<ResponseModel<KompasIntegration>> GetKompasIntegration()
    {
        return await _httpService.GetAsync<KompasIntegration>("KompasIntegration/GetKompasIntegration");
    }

    /// <summary>
    /// The whole KompasIntegration object is sent as JSON. Fields the caller leaves unset still go
    /// in the body with their current values.
    /// </summary>
    public async Task<ResponseModel<KompasIntegration>> UpdateKompasIntegration(KompasIntegration kompasIntegration)
    {
        return await _httpService.PostAsJson<KompasIntegration>("KompasIntegration/UpdateKompasIntegration", kompasIntegration);
    }
}

/*
 * Contract for reading and updating a single KompasIntegration record, each call returning the
 * result wrapped in a ResponseModel.
 */
using LorraDex.BlazorPlate.Models.General;
using LorraDex.BlazorPlate.Models;

namespace LorraDex.BlazorPlate.Contracts.Consumers.General.KompasIntegrations;

public interface IKompasIntegrationClient
{
    Task<ResponseModel<KompasIntegration>> GetKompasIntegration();
    Task<ResponseModel<KompasIntegration>> UpdateKompasIntegration(KompasIntegration kompasIntegration);
}

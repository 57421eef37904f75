/*
 * Contract for report queries: one call fetches a single ReportForEdit and the other a
 * ReportsResponse listing, both wrapped in ApiResponseWrapper.
 */
using LorraDex.BlazorPlate.Features.Reports.GetReportForEdit;
using LorraDex.BlazorPlate.Features.Reports.GetReports;
using LorraDex.BlazorPlate.Models;

namespace LorraDex.BlazorPlate.Contracts.Consumers;

public interface IReportsClient
{
    Task<ApiResponseWrapper<ReportForEdit>> GetReport(GetReportForEditQuery request);
    Task<ApiResponseWrapper<ReportsResponse>> GetReports(GetReportsQuery request);
}

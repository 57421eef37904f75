/*
 * An empty response type for the reports list, with no members.
 */
namespace LorraDex.BlazorPlate.Features.Reports.GetReports;

public class ReportsResponse
{
}

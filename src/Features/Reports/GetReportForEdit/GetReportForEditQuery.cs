/*
 * An empty request type for fetching a report to edit, with no members.
 */
namespace LorraDex.BlazorPlate.Features.Reports.GetReportForEdit;

public class GetReportForEditQuery
{
}

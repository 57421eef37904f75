/*
 * Declares an empty headlines response type that carries no fields.
 */
namespace LorraDex.BlazorPlate.Features.Dashboard.Queries.GetHeadlines;

public class HeadlinesResponse
{
}

/*
 * Declares one parameterless query that returns the dashboard headline data as a HeadlinesResponse
 * in an ApiResponseWrapper.
 */
using System.Threading.Tasks;
using LorraDex.BlazorPlate.Features.Dashboard.Queries.GetHeadlines;
using LorraDex.BlazorPlate.Models;

namespace LorraDex.BlazorPlate.Contracts.Consumers
{
    public interface IDashboardClient
    {
        Task<ApiResponseWrapper<HeadlinesResponse>> GetHeadlinesData();
    }
}

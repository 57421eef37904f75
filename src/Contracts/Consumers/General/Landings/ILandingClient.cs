/*
 * Contract for CRUD access to LandingPage records keyed by an int id; reads, creates and updates
 * return the page in a ResponseModel, while delete returns only a string payload.
 */
using LorraDex.BlazorPlate.Models;
using LorraDex.BlazorPlate.Models.General;

namespace LorraDex.BlazorPlate.Contracts.Consumers.General.Landings;

public interface ILandingClient
{
    Task<ResponseModel<LandingPage>> GetLandingPagesById(int id);
    Task<ResponseModel<List<LandingPage>>> GetLandingPages();
    Task<ResponseModel<LandingPage>> CreateLandingPage(LandingPage request);
    Task<ResponseModel<LandingPage>> UpdateLandingPage(LandingPage request);
    Task<ResponseModel<string>> DeleteLandingPage(int id);
}

/*
 * Contract for CRUD access to UserRoleLandingPage records with the same shape as the landing-page
 * client: list, fetch by int id, create, update, and delete returning a string payload, all
 * wrapped in ResponseModel.
 */
using LorraDex.BlazorPlate.Models.General;
using LorraDex.BlazorPlate.Models;

namespace LorraDex.BlazorPlate.Contracts.Consumers.General.Landings;

public interface IUserRoleLandingClient
{
    Task<ResponseModel<List<UserRoleLandingPage>>> GetUserRoleLandingPages();
    Task<ResponseModel<UserRoleLandingPage>> GetUserRoleLandingPageById(int id);
    Task<ResponseModel<UserRoleLandingPage>> CreateUserRoleLandingPage(UserRoleLandingPage request);
    Task<ResponseModel<UserRoleLandingPage>> UpdateUserRoleLandingPage(UserRoleLandingPage request);
    Task<ResponseModel<string>> DeleteUserRoleLandingPage(int id);
}

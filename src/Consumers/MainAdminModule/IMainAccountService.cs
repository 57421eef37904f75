/*
 * Declares the host login, which takes a UserLoginModel and returns an AuthResponse wrapped in a
 * ResponseModel.
 */
using System.Threading.Tasks;
using LorraDex.BlazorPlate.Models;
using LorraDex.BlazorPlate.Models.AccountModule;
using LorraDex.BlazorPlate.Models.Identity;

namespace LorraDex.BlazorPlate.Consumers.MainAdminModule
{
    public interface IMainAccountService
    {
        Task<ResponseModel<AuthResponse>> HostLogin(UserLoginModel userLoginModel);
    }
}

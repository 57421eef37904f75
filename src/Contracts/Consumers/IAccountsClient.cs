/*
 * Declares the account and identity operations a client can call: registration, external login
 * registration, login by password, two-factor code or recovery code, logout, forgotten and reset
 * passwords, email confirmation and token refresh. Most take a command object and return an
 * ApiResponseWrapper, but Login takes a UserLoginModel and returns a ResponseModel of
 * AuthResponse.
 */
using System.Net.Http;
using System.Threading.Tasks;
using LorraDex.BlazorPlate.Features.Identity.Account.Commands.ConfirmEmail;
using LorraDex.BlazorPlate.Features.Identity.Account.Commands.ForgotPassword;
using LorraDex.BlazorPlate.Features.Identity.Account.Commands.Login;
using LorraDex.BlazorPlate.Features.Identity.Account.Commands.LoginWith2fa;
using LorraDex.BlazorPlate.Features.Identity.Account.Commands.LoginWithRecoveryCode;
using LorraDex.BlazorPlate.Features.Identity.Account.Commands.RefreshToken;
using LorraDex.BlazorPlate.Features.Identity.Account.Commands.Register;
using LorraDex.BlazorPlate.Features.Identity.Account.Commands.ResendEmailConfirmation;
using LorraDex.BlazorPlate.Features.Identity.Account.Commands.ResetPassword;
using LorraDex.BlazorPlate.Models;
using LorraDex.BlazorPlate.Models.AccountModule;
using LorraDex.BlazorPlate.Models.Identity;

namespace LorraDex.BlazorPlate.Contracts.Consumers
{
    public interface IAccountsClient
    {
        Task<ApiResponseWrapper<RegisterResponse>> Register(RegisterCommand request);
        Task<ApiResponseWrapper<LoginResponse>> RegisterExternalLogin();
        Task<ResponseModel<AuthResponse>> Login(UserLoginModel userLoginModel);
        Task<ApiResponseWrapper<string>> Logout();
        Task<ApiResponseWrapper<LoginWith2FaResponse>> LoginWith2Fa(LoginWith2FaCommand request);
        Task<ApiResponseWrapper<LoginWithRecoveryCodeResponse>> LoginWithRecoveryCode(LoginWithRecoveryCodeCommand request);
        Task<ApiResponseWrapper<ForgetPasswordResponse>> ForgetPassword(ForgetPasswordCommand request);
        Task<ApiResponseWrapper<string>> ResetPassword(ResetPasswordCommand request);
        Task<ApiResponseWrapper<string>> ConfirmEmail(ConfirmEmailCommand request);
        Task<ApiResponseWrapper<ResendEmailConfirmationResponse>> ResendEmailConfirmation(ResendEmailConfirmationCommand request);
        /// <summary>
        /// Yields the same AuthResponse type as Login, but inside an ApiResponseWrapper rather than
        /// a ResponseModel, so callers read the two results through different wrappers.
        /// </summary>
        Task<ApiResponseWrapper<AuthResponse>> RefreshToken(RefreshTokenCommand request);
    }
}

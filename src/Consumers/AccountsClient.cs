/*
 * Sends each account action to the server through the one injected IHttpService and returns the
 * server's reply unchanged. Every method except Login calls Post with a typed request and response
 * type and yields an ApiResponseWrapper. Login instead calls PostAsJson with a UserLoginModel and
 * yields a ResponseModel<AuthResponse>. The class holds no state besides the service, so its calls
 * can be made in any order.
 */
using LorraDex.BlazorPlate.Contracts.Consumers;
using LorraDex.BlazorPlate.Contracts.Services;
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

namespace LorraDex.BlazorPlate.Consumers;

/// <summary>
/// A tenant user's sign-in posts to Account/Login, as the host administrator's posts to
/// AdminAccount/HostLogin; the other account calls post to account/{action}.
/// </summary>
public class AccountsClient : IAccountsClient
{
    /// <summary>
    /// Shared transport for every call; it is set once in the constructor and never reassigned.
    /// </summary>
    private readonly IHttpService _httpService;

    public AccountsClient(IHttpService httpService)
    {
        _httpService = httpService;
    }

    public async Task<ApiResponseWrapper<RegisterResponse>> Register(RegisterCommand request)
    {
        return await _httpService.Post<RegisterCommand, RegisterResponse>("account/Register", request);
    }

    /// <summary>
    /// No request data is needed here, so a null body is posted with object as the request type.
    /// </summary>
    public async Task<ApiResponseWrapper<LoginResponse>> RegisterExternalLogin()
    {
        return await _httpService.Post<object, LoginResponse>("account/RegisterExternalLogin", null);
    }

    /// <summary>
    /// Only this method uses PostAsJson and returns a ResponseModel, so callers read its result
    /// differently from the others. Its path is also the only one spelled with a capital A.
    /// </summary>
    public async Task<ResponseModel<AuthResponse>> Login(UserLoginModel userLoginModel)
    {
        return await _httpService.PostAsJson<AuthResponse>("Account/Login", userLoginModel);
    }

    /// <summary>
    /// Posts a null body, as RegisterExternalLogin does, and receives the server's reply as a plain
    /// string.
    /// </summary>
    public async Task<ApiResponseWrapper<string>> Logout()
    {
        return await _httpService.Post<object, string>("account/Logout", null);
    }

    public async Task<ApiResponseWrapper<LoginWith2FaResponse>> LoginWith2Fa(LoginWith2FaCommand request)
    {
        return await _httpService.Post<LoginWith2FaCommand, LoginWith2FaResponse>("account/LoginWith2Fa", request);
    }

    public async Task<ApiResponseWrapper<LoginWithRecoveryCodeResponse>> LoginWithRecoveryCode(LoginWithRecoveryCodeCommand request)
    {
        return await _httpService.Post<LoginWithRecoveryCodeCommand, LoginWithRecoveryCodeResponse>("account/LoginWithRecoveryCode", request);
    }

    public async Task<ApiResponseWrapper<ForgetPasswordResponse>> ForgetPassword(ForgetPasswordCommand request)
    {
        return await _httpService.Post<ForgetPasswordCommand, ForgetPasswordResponse>("account/ForgetPassword", request);
    }

    /// <summary>
    /// The reply is a bare string inside the wrapper rather than a dedicated response type.
    /// </summary>
    public async Task<ApiResponseWrapper<string>> ResetPassword(ResetPasswordCommand request)
    {
        return await _httpService.Post<ResetPasswordCommand, string>("account/ResetPassword", request);
    }

    public async Task<ApiResponseWrapper<string>> ConfirmEmail(ConfirmEmailCommand request)
    {
        return await _httpService.Post<ConfirmEmailCommand, string>("account/ConfirmEmail", request);
    }

    public async Task<ApiResponseWrapper<ResendEmailConfirmationResponse>> ResendEmailConfirmation(ResendEmailConfirmationCommand request)
    {
        return await _httpService.Post<ResendEmailConfirmationCommand, ResendEmailConfirmationResponse>("account/ResendEmailConfirmation", request);
    }

    /// <summary>
    /// Yields the same AuthResponse type as Login, but wrapped in ApiResponseWrapper rather than
    /// ResponseModel.
    /// </summary>
    public async Task<ApiResponseWrapper<AuthResponse>> RefreshToken(RefreshTokenCommand request)
    {
        return await _httpService.Post<RefreshTokenCommand, AuthResponse>("account/RefreshToken", request);
    }
}

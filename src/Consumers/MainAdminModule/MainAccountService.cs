/*
 * Sends the host administrator's login model to the AdminAccount/HostLogin endpoint through the
 * injected IHttpService and returns the server's AuthResponse wrapped in a ResponseModel; the
 * class keeps no state beyond that service.
 */
using MudBlazor;
using System;
using System.Net.Http;
using System.Security.Claims;
using System.Security.Cryptography;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.Unicode;
using System.Threading.Tasks;
using LorraDex.BlazorPlate.Contracts.Consumers;
using LorraDex.BlazorPlate.Contracts.Services;
using LorraDex.BlazorPlate.Helpers;
using LorraDex.BlazorPlate.Models;
using LorraDex.BlazorPlate.Models.AccountModule;
using LorraDex.BlazorPlate.Models.Identity;

namespace LorraDex.BlazorPlate.Consumers.MainAdminModule
{
    public class MainAccountService : IMainAccountService
    {
        private readonly IHttpService _httpService;

        public MainAccountService(IHttpService httpService)
        {
            _httpService = httpService;
        }


        /// <summary>
        /// Posts the login model as JSON and returns the ResponseModel the HTTP service builds,
        /// without reading or storing any token from it.
        /// </summary>
        public async Task<ResponseModel<AuthResponse>> HostLogin(UserLoginModel userLoginModel)
        {
            return await _httpService.PostAsJson<AuthResponse>("AdminAccount/HostLogin", userLoginModel);
        }
    }
}

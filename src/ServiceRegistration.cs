/*
 * Registers everything the client app needs in one call. It adds MudBlazor, local storage, toasts
 * and core authorization, then the HTTP pipeline, the app's helpers and providers, and one scoped
 * API client per feature. In a WebAssembly app a scoped service lives for the app's lifetime, so
 * any state these services hold is shared by every page. One AuthStateProvider instance serves
 * under two types. Program calls this before the host is built.
 */
using Blazored.LocalStorage;
using Blazored.Toast;
using Microsoft.AspNetCore.Components.Authorization;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using MudBlazor.Services;
using LorraDex.BlazorPlate.Consumers;
using LorraDex.BlazorPlate.Consumers.CustomerModule;
using LorraDex.BlazorPlate.Consumers.General.Company;
using LorraDex.BlazorPlate.Consumers.General.Inventories;
using LorraDex.BlazorPlate.Consumers.General.Inventories.OnHand;
using LorraDex.BlazorPlate.Consumers.General.KompasIntegrations;
using LorraDex.BlazorPlate.Consumers.General.Landings;
using LorraDex.BlazorPlate.Consumers.General.Settings;
using LorraDex.BlazorPlate.Consumers.MainAdminModule;
using LorraDex.BlazorPlate.Consumers.MainAdminModule.Tenant;
using LorraDex.BlazorPlate.Consumers.OrderModule.Order;
using LorraDex.BlazorPlate.Consumers.OrderModule.OrderLines;
using LorraDex.BlazorPlate.Consumers.SellaFen.Bambora;
using LorraDex.BlazorPlate.Consumers.SellaFen.Basket;
using LorraDex.BlazorPlate.Consumers.SellaFen.BasketDiscount;
using LorraDex.BlazorPlate.Consumers.SellaFen.BasketItem;
using LorraDex.BlazorPlate.Consumers.SellaFen.Discounts;
using LorraDex.BlazorPlate.Consumers.SellaFen.General;
using LorraDex.BlazorPlate.Consumers.SellaFen.MainResgisters;
using LorraDex.BlazorPlate.Consumers.SellaFen.Register;
using LorraDex.BlazorPlate.Consumers.SellaFen.TransactionLog;
using LorraDex.BlazorPlate.Contracts.Consumers;
using LorraDex.BlazorPlate.Contracts.Consumers.General.KompasIntegrations;
using LorraDex.BlazorPlate.Contracts.Consumers.General.Landings;
using LorraDex.BlazorPlate.Contracts.Helpers;
using LorraDex.BlazorPlate.Contracts.Providers;
using LorraDex.BlazorPlate.Contracts.Services;
using LorraDex.BlazorPlate.Helpers;
using LorraDex.BlazorPlate.Pages.Modules.SellaFen.TestData;
using LorraDex.BlazorPlate.Providers;
using LorraDex.BlazorPlate.Services;

namespace LorraDex.BlazorPlate;

public static class ServiceRegistration
{
    /// <summary>
    /// Every service the app uses. The API is reached through the named client "DefaultClient"
    /// (BaseApiUrl, with the stored access token as bearer); a plain HttpClient is that client too.
    /// </summary>
    public static IServiceCollection AddAppServices(this IServiceCollection services, IConfiguration configuration)
    {
        services.AddMudServices();
        services.AddBlazoredLocalStorage();
        services.AddBlazoredToast();
        services.AddAuthorizationCore();

        // The handler is transient because the HTTP client factory creates and owns a handler
        // instance for each pipeline it builds.
        services.AddTransient<AccessTokenHandler>();
        // new Uri throws when the client is first created if BaseApiUrl is missing or not an
        // absolute address.
        services.AddHttpClient("DefaultClient", client => client.BaseAddress = new Uri(configuration["BaseApiUrl"]))
            .AddHttpMessageHandler<AccessTokenHandler>();
        // Anything asking for a plain HttpClient gets the named client, with the same base address
        // and token handler.
        services.AddScoped(sp => sp.GetRequiredService<IHttpClientFactory>().CreateClient("DefaultClient"));
        services.AddScoped<IHttpService, HttpService>();

        services.AddScoped<IAccessTokenProvider, AccessTokenProvider>();
        services.AddScoped<IReturnUrlProvider, ReturnUrlProvider>();
        services.AddScoped<IUrlProvider, UrlProvider>();
        services.AddScoped<AuthStateProvider>();
        // Forwards to the concrete registration, so code injecting AuthStateProvider and code
        // injecting AuthenticationStateProvider see the same instance and the same notifications.
        services.AddScoped<AuthenticationStateProvider>(sp => sp.GetRequiredService<AuthStateProvider>());
        services.AddScoped<IAuthenticationService, AuthenticationService>();
        services.AddScoped<IRefreshTokenService, RefreshTokenService>();
        services.AddScoped<ILocalizationService, LocalizationService>();
        // One shared instance means AppStateManager's events reach subscribers on every page.
        services.AddScoped<IAppStateManager, AppStateManager>();
        services.AddScoped<IBreadcrumbService, BreadcrumbService>();
        services.AddScoped<INavigationService, NavigationService>();
        services.AddScoped<AppState>();
        services.AddScoped<TotalAmountStateProvider>();
        services.AddScoped<SnackbarApiExceptionProvider>();
        services.AddScoped<LoadingService>();
        services.AddScoped<TerminalTestService>();

        // The API clients follow; each interface maps to one implementation, created once per
        // scope.
        services.AddScoped<IAccountsClient, AccountsClient>();
        services.AddScoped<IRolesClient, RolesClient>();
        services.AddScoped<ITenantsClient, TenantsClient>();
        services.AddScoped<IPermissionsClient, PermissionsClient>();
        services.AddScoped<IManageClient, ManageClient>();
        services.AddScoped<IMyTenantClient, MyTenantClient>();
        services.AddScoped<IMainAccountService, MainAccountService>();
        services.AddScoped<IMainTenantClient, MainTenantClient>();
        services.AddScoped<ICompanyInformationClient, CompanyInformationClient>();
        services.AddScoped<ISettingClient, SettingClient>();
        services.AddScoped<IKompasIntegrationClient, KompasIntegrationClient>();
        services.AddScoped<ILandingClient, LandingClient>();
        services.AddScoped<IUserRoleLandingClient, UserRoleLandingClient>();
        services.AddScoped<IApplicantsClient, ApplicantsClient>();
        services.AddScoped<ICustomerClient, CustomerClient>();
        services.AddScoped<IInventoryClient, InventoryClient>();
        services.AddScoped<IOnHandClient, OnHandClient>();
        services.AddScoped<IOrderClient, OrderClient>();
        services.AddScoped<IOrderLineClient, OrderLineClient>();
        // SplitPay charges card payments through this service.
        services.AddScoped<IBamboraService, BamboraService>();
        services.AddScoped<IBasketClient, BasketClient>();
        services.AddScoped<IBasketDiscountClient, BasketDiscountClient>();
        services.AddScoped<IBasketItemClient, BasketItemClient>();
        services.AddScoped<IDiscountClient, DiscountClient>();
        services.AddScoped<ISellaFenGeneralClient, SellaFenGeneralClient>();
        services.AddScoped<IMainRegisterClient, MainRegisterClient>();
        services.AddScoped<IRegisterClient, RegisterClient>();
        services.AddScoped<ITransactionLogClient, TransactionLogClient>();
        return services;
    }
}

using LorraDex.Api;
using LorraDex.BlazorPlate;
using LorraDex.BlazorPlate.Contracts.Consumers;
using LorraDex.BlazorPlate.Contracts.Consumers.General.KompasIntegrations;
using LorraDex.BlazorPlate.Contracts.Services;
using LorraDex.BlazorPlate.Enums;
using LorraDex.BlazorPlate.Models.AccountModule;
using LorraDex.BlazorPlate.Models.AdminModule;
using LorraDex.BlazorPlate.Consumers.MainAdminModule;
using LorraDex.BlazorPlate.Consumers.MainAdminModule.Tenant;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Mvc.Testing;
using Microsoft.AspNetCore.TestHost;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;

namespace LorraDex.App.Tests;

/// <summary>
/// The API stand-in (stubs/Api) hosted in the test process, shared by the tests of the "api"
/// collection, and bUnit contexts whose services are the app's own, pointed at it.
/// </summary>
public sealed class ApiFixture : IDisposable
{
    // The pages wait on the in-process server; on a busy machine that takes more than bUnit's one second.
    static ApiFixture() => BunitContext.DefaultWaitTimeout = TimeSpan.FromSeconds(10);

    public WebApplicationFactory<DocumentStore> Factory { get; } = new();

    public TestServer Server => Factory.Server;

    public IConfiguration ApiConfiguration => Factory.Services.GetRequiredService<IConfiguration>();

    /// <summary>A context with the app's services, the "DefaultClient" sent to the in-process server.</summary>
    public BunitContext NewContext()
    {
        var context = new BunitContext();
        new LocalStorageInterop(context.JSInterop);
        var configuration = new ConfigurationBuilder()
            .AddInMemoryCollection(new Dictionary<string, string> { ["BaseApiUrl"] = "http://localhost/api/" })
            .Build();
        // The WebAssembly host registers its configuration; so does this context.
        context.Services.AddSingleton<IConfiguration>(configuration);
        context.Services.AddAppServices(configuration);
        context.Services.AddHttpClient("DefaultClient").ConfigurePrimaryHttpMessageHandler(() => Server.CreateHandler())
            .AddHttpMessageHandler(services => new OriginHandler(services.GetRequiredService<NavigationManager>()));
        return context;
    }

    /// <summary>Sends the page's origin with each call, as the browser does to the API on its other port.</summary>
    private sealed class OriginHandler(NavigationManager navigation) : DelegatingHandler
    {
        protected override Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellation)
        {
            request.Headers.Add("Origin", new Uri(navigation.BaseUri).GetLeftPart(UriPartial.Authority));
            return base.SendAsync(request, cancellation);
        }
    }

    /// <summary>Signs the context in as the stand-in's host administrator.</summary>
    public async Task SignInHost(BunitContext context)
    {
        var host = ApiConfiguration.GetSection("HostAdmin");
        var login = await context.Services.GetRequiredService<IMainAccountService>()
            .HostLogin(new UserLoginModel { Email = host["Email"], Password = host["Password"] });
        await context.Services.GetRequiredService<IAuthenticationService>().Login(login.Data);
    }

    /// <summary>
    /// Signs up a new tenant as the tenant page does, and signs the context in as its user; with kompas, its
    /// Kompas integration is switched on with a token, as the Kompas page saves it.
    /// </summary>
    public async Task<CreateTenantModel> SignUpTenant(BunitContext context, bool kompas = false)
    {
        var tenants = context.Services.GetRequiredService<IMainTenantClient>();
        var name = "t" + Guid.NewGuid().ToString("N")[..10];
        var model = new CreateTenantModel
        {
            CompanyName = "Butik " + name, FirstName = "Mette", LastName = "Lund", Email = name + "@butik.dk", PassWord = "Kode-1234",
        };
        model.UserId = (await tenants.SignUpUser(model)).Data.Id;
        model.Name = name;
        model.ModulePurchase = PurchaseModuleEnum.SellaFen;
        model.DbName = $"{name}_GarleVan";
        await tenants.CreateTenant(model);
        var login = await context.Services.GetRequiredService<IAccountsClient>()
            .Login(new UserLoginModel { Email = model.Email, Password = model.PassWord });
        await context.Services.GetRequiredService<IAuthenticationService>().Login(login.Data);
        if (kompas)
        {
            var integrations = context.Services.GetRequiredService<IKompasIntegrationClient>();
            var integration = (await integrations.GetKompasIntegration()).Data;
            (integration.IsKompasIntegration, integration.KompasToken) = (true, "kompas-token");
            await integrations.UpdateKompasIntegration(integration);
        }
        return model;
    }

    public void Dispose() => Factory.Dispose();
}

[CollectionDefinition("api")]
public class ApiCollection : ICollectionFixture<ApiFixture>
{
}

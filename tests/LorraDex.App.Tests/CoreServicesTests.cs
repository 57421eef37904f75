/*
 * Runs the app's real service registrations with HTTP faked. Every client on the named
 * "DefaultClient" sends through FakeHandler, which records each request in _requests and answers
 * with whatever _answer holds at that moment. Tests therefore set _answer before each call, and
 * local storage is backed by an in-memory interop store. The tests cover the API envelope, the
 * request headers, how errors are mapped and the authentication state that comes from tokens.
 */
using System.Net;
using System.Security.Claims;
using System.Text;
using LorraDex.BlazorPlate;
using LorraDex.BlazorPlate.Consumers.General.Company;
using LorraDex.BlazorPlate.Consumers.MainAdminModule.Tenant;
using LorraDex.BlazorPlate.Contracts.Consumers;
using LorraDex.BlazorPlate.Contracts.Services;
using LorraDex.BlazorPlate.Features.Identity.Roles.Queries.GetRoles;
using LorraDex.BlazorPlate.Models.AdminModule;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Authorization;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;

namespace LorraDex.App.Tests;

public class CoreServicesTests : BunitContext
{
    /// <summary>
    /// Holds the local storage items that tests seed before a call and inspect afterwards.
    /// </summary>
    private readonly LocalStorageInterop _storage;
    private readonly List<HttpRequestMessage> _requests = new();
    /// <summary>
    /// By default every request gets a 404, so a call the test did not plan for fails visibly.
    /// </summary>
    private Func<HttpRequestMessage, HttpResponseMessage> _answer = _ => new HttpResponseMessage(HttpStatusCode.NotFound);

    public CoreServicesTests()
    {
        _storage = new LocalStorageInterop(JSInterop);
        var configuration = new ConfigurationBuilder()
            .AddInMemoryCollection(new Dictionary<string, string> { ["BaseApiUrl"] = "http://api.test/api/" })
            .Build();
        Services.AddAppServices(configuration);
        // Registered after AddAppServices, so this primary handler replaces the real network
        // handler for every client built from "DefaultClient".
        Services.AddHttpClient("DefaultClient").ConfigurePrimaryHttpMessageHandler(() => new FakeHandler(this));
    }

    [Fact]
    public async Task Api_envelope_is_read_and_requests_carry_the_bearer_token_and_tenant_database()
    {
        // The stored value is JSON text with its quotes; the expected header "Bearer token-1"
        // shows the app strips them before use.
        _storage.Items["AccessToken"] = "\"token-1\"";
        _answer = _ => Json(HttpStatusCode.OK, "{\"success\":true,\"message\":\"created\",\"data\":{\"id\":\"u1\",\"name\":\"acme\"}}");

        var result = await Services.GetRequiredService<IMainTenantClient>()
            .CreateTenant(new CreateTenantModel { Name = "acme", DbName = "acme_GarleVan" });

        Assert.True(result.Success);
        Assert.Equal("created", result.Message);
        Assert.Equal("u1", result.Data.Id);
        var request = Assert.Single(_requests);
        Assert.Equal("http://api.test/api/Gateway/CreateTenant", request.RequestUri.ToString());
        Assert.Equal("Bearer token-1", request.Headers.Authorization.ToString());
        // The tenant database name from the request model travels in the BP-Tenant-Db header.
        Assert.Equal("acme_GarleVan", request.Headers.GetValues("BP-Tenant-Db").Single());
    }

    [Fact]
    public async Task Failed_status_or_unreadable_body_gives_an_unsuccessful_envelope_without_token()
    {
        var client = Services.GetRequiredService<ICompanyInformationClient>();

        // A 500 status and a 200 status with a body that is not JSON both have to come back as
        // failed envelopes.
        _answer = _ => Json(HttpStatusCode.InternalServerError, "boom");
        var failed = await client.GetCompanyInformation();
        _answer = _ => Json(HttpStatusCode.OK, "<html>");
        var unreadable = await client.GetCompanyInformation();

        Assert.False(failed.Success);
        Assert.Contains("500", failed.Message);
        Assert.False(unreadable.Success);
        Assert.False(string.IsNullOrEmpty(unreadable.Message));
        // No token was seeded, so no request may carry an Authorization header at all.
        Assert.All(_requests, r => Assert.Null(r.Headers.Authorization));
    }

    [Fact]
    public async Task Post_gives_the_payload_on_success_and_the_api_error_otherwise()
    {
        var applicants = Services.GetRequiredService<IApplicantsClient>();

        _answer = _ => Json(HttpStatusCode.OK, "{\"roles\":{\"items\":[{\"name\":\"Admin\"}]}}");
        var roles = await Services.GetRequiredService<IRolesClient>().GetRoles(new GetRolesQuery { RowsPerPage = int.MaxValue });
        _answer = _ => Json(HttpStatusCode.BadRequest, "{\"title\":\"Invalid\",\"validationErrors\":[{\"name\":\"Name\",\"reason\":\"Name is required\"}]}");
        var invalid = await applicants.CreateApplicant(new());
        // A 401 with no body still has to give a status and a non-empty title.
        _answer = _ => new HttpResponseMessage(HttpStatusCode.Unauthorized);
        var unauthorized = await applicants.UpdateApplicant(new());

        Assert.True(roles.IsSuccessStatusCode);
        Assert.Equal("Admin", Assert.Single(roles.Payload.Roles.Items).Name);
        Assert.False(invalid.IsSuccessStatusCode);
        Assert.Equal("Invalid", invalid.ApiErrorResponse.Title);
        Assert.Equal(400, invalid.ApiErrorResponse.Status);
        Assert.Equal("Name is required", Assert.Single(invalid.ApiErrorResponse.ValidationErrors).Reason);
        Assert.Equal(401, unauthorized.ApiErrorResponse.Status);
        Assert.False(string.IsNullOrEmpty(unauthorized.ApiErrorResponse.Title));
    }

    [Fact]
    public async Task Signed_in_user_comes_from_the_token_until_it_expires_or_signs_out()
    {
        var authentication = Services.GetRequiredService<IAuthenticationService>();
        var stateProvider = Services.GetRequiredService<AuthenticationStateProvider>();
        var changes = 0;
        stateProvider.AuthenticationStateChanged += _ => changes++;
        // Token expiry goes in the "exp" claim as Unix seconds: one hour ahead for a valid token,
        // one minute back for an expired one.
        var future = DateTimeOffset.UtcNow.AddHours(1).ToUnixTimeSeconds();
        var past = DateTimeOffset.UtcNow.AddMinutes(-1).ToUnixTimeSeconds();

        Assert.False((await stateProvider.GetAuthenticationStateAsync()).User.Identity.IsAuthenticated);

        await authentication.Login(new() { AccessToken = Token($"{{\"{ClaimTypes.Role}\":[\"Admin\",\"Cashier\"],\"FullName\":\"~~~~~~\",\"IsHostUser\":\"True\",\"exp\":{future}}}") });
        var user = (await stateProvider.GetAuthenticationStateAsync()).User;
        Assert.True(user.Identity.IsAuthenticated);
        Assert.True(user.IsInRole("Admin") && user.IsInRole("Cashier"));
        Assert.True(await authentication.IsHostUser());

        // Re-authenticating with an expired token leaves the user signed out.
        await authentication.ReAuthenticate(new() { AccessToken = Token($"{{\"{ClaimTypes.Role}\":\"Admin\",\"exp\":{past}}}") });
        Assert.False((await stateProvider.GetAuthenticationStateAsync()).User.Identity.IsAuthenticated);

        await authentication.Logout();
        Assert.False(_storage.Items.ContainsKey("AccessToken"));
        // Login, re-authentication and logout each raise AuthenticationStateChanged exactly once,
        // which gives 3.
        Assert.Equal(3, changes);
    }

    private static string Token(string payload) =>
        "h." + Convert.ToBase64String(Encoding.UTF8.GetBytes(payload)).TrimEnd('=').Replace('+', '-').Replace('/', '_') + ".s";

    private static HttpResponseMessage Json(HttpStatusCode status, string body) =>
        new(status) { Content = new StringContent(body, Encoding.UTF8, "application/json") };

    /// <summary>
    /// Reads _answer on every send, so a change between two calls applies to the next request; the
    /// cancellation token is ignored.
    /// </summary>
    private sealed class FakeHandler(CoreServicesTests test) : HttpMessageHandler
    {
        protected override Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
        {
            test._requests.Add(request);
            return Task.FromResult(test._answer(request));
        }
    }
}

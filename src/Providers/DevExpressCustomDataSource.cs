/*
 * Builds DevExpress grid data sources that fetch rows from an API path relative to the base
 * address of the "DefaultClient" named client. The constructor resolves the services it keeps from
 * a short-lived scope. Each Load call replaces the shared HttpClient field and hands the grid a
 * callback, ExecuteDataSourceHttpRequest, which the grid uses to send its requests.
 */
using Blazored.LocalStorage;
using DevExpress.Blazor;
using Microsoft.AspNetCore.Components;
using Microsoft.Extensions.DependencyInjection;
using System.Net.Http;
using System.Net.Http.Headers;
using LorraDex.BlazorPlate.Contracts.Providers;
using LorraDex.BlazorPlate.Contracts.Services;
using LorraDex.BlazorPlate.Extensions;

namespace LorraDex.BlazorPlate.Providers;

public class DevExpressCustomDataSource<T> where T : class
{
	private readonly IServiceProvider _serviceProvider;

	private ILocalStorageService LocalStorageService { get; set; }
	private NavigationManager NavigationManager { get; set; }
	private HttpClient HttpClient { get; set; }
	private IHttpClientFactory HttpClientFactory { get; set; }
	private IRefreshTokenService RefreshTokenService { get; set; }
	private IUrlProvider UrlProvider { get; set; }
	private IAccessTokenProvider _accessTokenProvider;

	public DevExpressCustomDataSource(IServiceProvider serviceProvider)
	{
		_serviceProvider = serviceProvider;
		using var scope = _serviceProvider.CreateScope();

		LocalStorageService = scope.ServiceProvider.GetRequiredService<ILocalStorageService>();
		NavigationManager = scope.ServiceProvider.GetRequiredService<NavigationManager>();
		HttpClient = scope.ServiceProvider.GetRequiredService<HttpClient>();
		HttpClientFactory = scope.ServiceProvider.GetRequiredService<IHttpClientFactory>();
		RefreshTokenService = scope.ServiceProvider.GetRequiredService<IRefreshTokenService>();
		_accessTokenProvider = scope.ServiceProvider.GetRequiredService<IAccessTokenProvider>();
		UrlProvider = scope.ServiceProvider.GetRequiredService<IUrlProvider>();
	}

	public GridDevExtremeDataSource<T> Load(string api)
	{

		// Overwrites the client set in the constructor, so later requests go through the factory
		// client; every data source from this instance uses whichever client the last Load set.
		HttpClient = HttpClientFactory.CreateClient("DefaultClient");
		// The URL is plain string concatenation, so the base address must end with "/". For
		// example, a base ending in "api/" and an api of "orders" give ".../api/orders".
		var devUrl = new Uri($"{HttpClient.BaseAddress}{api}");
		return new GridDevExtremeDataSource<T>(ExecuteDataSourceHttpRequest, devUrl);

	}

	public GridDevExtremeDataSource<T> Load(string api, DateTime startDate, DateTime endDate)
	{
		HttpClient = HttpClientFactory.CreateClient("DefaultClient");
		// Dates are written as yyyy-MM-dd, dropping the time of day. The api must carry no query
		// string of its own, because "?" is appended here.
		var devUrl = new Uri($"{HttpClient.BaseAddress}{api}?startDate={startDate:yyyy-MM-dd}&endDate={endDate:yyyy-MM-dd}");
		return new GridDevExtremeDataSource<T>(ExecuteDataSourceHttpRequest, devUrl);
	}


	/// <summary>
	/// The grid calls this with the URL it builds from devUrl. It sends a GET and returns the
	/// response body as a stream.
	/// </summary>
	private async Task<Stream> ExecuteDataSourceHttpRequest(Uri url, CancellationToken cancellationToken)
	{
		using var request = new HttpRequestMessage(HttpMethod.Get, url);

		var result = await HttpClient.SendAsync(request);

		return await result.Content.ReadAsStreamAsync();
	}
}

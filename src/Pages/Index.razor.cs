/*
 * Part of the root page, which only an authorized user can reach. It shuts down the page's SignalR
 * hub connection and then tells the user in an info snackbar that the hub is closed.
 */
using Blazored.LocalStorage;
using DevExpress.Blazor;
using DevExpress.Blazor.Popup;
using MudBlazor;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.SignalR.Client;
using Microsoft.Extensions.Configuration;
using LorraDex.BlazorPlate.Helpers;
using LorraDex.BlazorPlate.Providers;
using System.Net.Http.Json;
using LorraDex.BlazorPlate.Models;
using LorraDex.BlazorPlate.Contracts.Services;
using LorraDex.BlazorPlate.Resources;

namespace LorraDex.BlazorPlate.Pages;

[Authorize]
[Route ("/")]
public partial class Index
{
	private HubConnection HubConnection { get; }

	[Inject]
	private ISnackbar Snackbar { get; set; }

	public async void CloseHubConnection()
	{
		// Only a connected hub is stopped; in any other state nothing is disposed and no message
		// appears.
		if (HubConnection != null && HubConnection.State == HubConnectionState.Connected)
		{
			try
			{
				await HubConnection.StopAsync();
			}
			finally
			{
				await HubConnection.DisposeAsync();
				Snackbar.Add(@"Dashboard Hub is closed.", Severity.Info);
			}
		}
	}

}

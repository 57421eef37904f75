using MudBlazor;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.SignalR.Client;

namespace LorraDex.BlazorPlate.Pages;

[Authorize]
[Route ("/")]
public partial class Index
{
	private HubConnection HubConnection { get; }

	[Inject]
	private ISnackbar Snackbar { get; set; }

	/// <summary>
	/// Does nothing unless the connection is currently connected.
	/// </summary>
	public async void CloseHubConnection()
	{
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

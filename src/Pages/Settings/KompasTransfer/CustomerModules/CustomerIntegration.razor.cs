/*
 * A routed Blazor page that renders one full-width MudBlazor button. Clicking it runs
 * CustomerTransfer, which shows an info snackbar, awaits the customer client's transfer call, and
 * then shows either a success snackbar or the response's Message as an error snackbar.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using MudBlazor;
using LorraDex.BlazorPlate.Models;

namespace LorraDex.BlazorPlate.Pages.Settings.KompasTransfer.CustomerModules;

[Microsoft.AspNetCore.Components.Route("/settings/customerIntegration")]
public class CustomerIntegration : ComponentBase
{
     [Inject] private LorraDex.BlazorPlate.Consumers.CustomerModule.ICustomerClient CustomerClient { get; set; } = null!;
     [Inject] private ISnackbar Snackbar { get; set; } = null!;

     /// <summary>
     /// Bound to the button's OnClick. The info snackbar is added before the await, so it appears
     /// while the request is pending. Exceptions from the client are not caught here.
     /// </summary>
     private async Task CustomerTransfer()
     {
          Snackbar.Add("Henter Kunder", Severity.Info);
          ResponseModel<object> transfer = await CustomerClient.TransferKompasCustomers();
          
          if (transfer.Success)
          {
               Snackbar.Add("Kunder er opdateret", Severity.Success);
          }
          else
          {
               Snackbar.Add(transfer.Message, Severity.Error);
          }
     }

     protected override void BuildRenderTree(RenderTreeBuilder builder)
     {
          // The render tree is built by hand. Sequence numbers are constants that Blazor uses for
          // diffing, so keep them stable and increasing when adding attributes.
          builder.OpenComponent<MudButton>(0);
          builder.AddAttribute(1, "ButtonType", ButtonType.Button);
          builder.AddAttribute(2, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, CustomerTransfer));
          builder.AddAttribute(3, "Variant", Variant.Filled);
          builder.AddAttribute(4, "Color", Color.Primary);
          builder.AddAttribute(5, "Class", "ml-auto");
          builder.AddAttribute(6, "FullWidth", true);
          builder.AddAttribute(7, "ChildContent", (RenderFragment)(content => content.AddContent(8, "Kunde opdatering")));
          builder.CloseComponent();
     }
}

/*
 * Inventory counterpart of the customer page: a routed component that renders a single filled
 * button. Its click awaits the inventory client's transfer and turns the ResponseModel<string>
 * result into a success snackbar or an error snackbar.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using MudBlazor;
using LorraDex.BlazorPlate;
using LorraDex.BlazorPlate.Consumers.General.Inventories;
using LorraDex.BlazorPlate.Models;

namespace LorraDex.BlazorPlate.Pages.Settings.KompasTransfer.InventoryModules;

[Microsoft.AspNetCore.Components.Route("/settings/inventoryIntegration")]
public class InventoryIntegration : ComponentBase
{ 
     [Inject] private IInventoryClient InventoryClient { get; set; } = null!;
     [Inject] private ISnackbar Snackbar { get; set; } = null!;

     /// <summary>
     /// On failure the snackbar text comes from transfer.Message. On success the string payload is
     /// not read, and only a fixed confirmation is shown.
     /// </summary>
     private async Task InventoryTransfer()
     {
          Snackbar.Add("Henter Vare", Severity.Info);
          ResponseModel<string> transfer = await InventoryClient.TransferKompasInventory();
          
          if (transfer.Success)
          {
               Snackbar.Add("Varene er opdateret", Severity.Success);
          }
          else
          {
               Snackbar.Add(transfer.Message, Severity.Error);
          }
     }

     protected override void BuildRenderTree(RenderTreeBuilder builder)
     {
          builder.OpenComponent<MudButton>(0);
          builder.AddAttribute(1, "ButtonType", ButtonType.Button);
          builder.AddAttribute(2, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, InventoryTransfer));
          builder.AddAttribute(3, "Variant", Variant.Filled);
          builder.AddAttribute(4, "Color", Color.Primary);
          builder.AddAttribute(5, "Class", "ml-auto");
          builder.AddAttribute(6, "FullWidth", true);
          // ChildContent is a RenderFragment lambda that gets its own builder, so its sequence
          // number 8 belongs to that fragment, not to the outer tree.
          builder.AddAttribute(7, "ChildContent", (RenderFragment)(content => content.AddContent(8, "Lager opdatering")));
          builder.CloseComponent();
     }
}

/*
 * Runs a Blazor grid of baskets with popups for creating, editing and deleting them. On init the
 * grid's data comes from a paged server data source. The popup methods put the chosen basket in
 * the shared Basket field and set a visibility flag. The save and delete methods then send that
 * staged basket to the basket client. On success they close the popup, reload the grid and reset
 * Basket to a blank instance. Exceptions and unsuccessful results are reported as error toasts.
 */
using Blazored.LocalStorage;
using Blazored.Toast.Services;
using DevExpress.Blazor;
using Microsoft.AspNetCore.Components;
using LorraDex.BlazorPlate.Consumers.SellaFen.Basket;
using LorraDex.BlazorPlate.Models;
using LorraDex.BlazorPlate.Models.SellaFen;
using LorraDex.BlazorPlate.Pages.Modules.Shared;
using LorraDex.BlazorPlate.Providers;

namespace LorraDex.BlazorPlate.Pages.Modules.SellaFen.Components.Settings;

public partial class BasketsList
{
    #region Service
    [Inject] private IBasketClient BasketClient { get; set; }
    [Inject] private IToastService ToastService { get; set; }
    [Inject] private IServiceProvider ServiceProvider { get; set; }
    [Inject] private ILocalStorageService LocalStorageService { get; set; }
    #endregion Service

    #region Instance
    private DxGrid? DxGrid;
    private string PopHeadText = "Opret Kurv";
    private string PopButtonText = "Opret";
    private Baskets Basket = new Baskets();
    private object? Data { get; set; }
    private bool CreateUpdateBasketPopup { get; set; } = false;
    private bool DeleteBasketPop { get; set; } = false;
    #endregion Instance


    #region GridOperation
    protected override void OnInitialized()
    {
        try
        {
            // If building the data source throws, the message is toasted and Data stays null.
            Data = new DevExpressCustomDataSource<Baskets>(ServiceProvider).Load("Basket/GetBasketListPagination");
        }
        catch (Exception ex)
        {
            ToastService.ShowError(ex.Message);
        }
    }

    private void CreateUpdateBasket(Baskets? baskets = null)
    {
        // The titles follow only the null check, while the staging below needs a positive Id. A
        // non-null basket with Id 0 therefore gets the edit titles but a blank basket.
        PopHeadText = baskets == null ? "Opret kurv" : "Rediger kurv";
        PopButtonText = baskets == null ? "Opret" : "Gem";
        if (baskets?.Id > 0)
        {
            Basket = baskets;
        }
        else
        {
            Basket = new Baskets();
        }

        CreateUpdateBasketPopup = true;
    }

    private async Task SaveBasketDetails()
    {
        try
        {
            ResponseModel<Baskets> result;
            // A positive Id means update; any other Id, such as 0 for a new record, means create.
            if (Basket != null && Basket.Id > 0)
            {
                result = await BasketClient.UpdateBasket(Basket);
            }
            else
            {
                result = await BasketClient.CreateBasket(Basket);
            }

            // On failure the popup stays open with the entered values, so the user can correct
            // them and save again.
            if (result.Success == true)
            {
                CreateUpdateBasketPopup = false;
                DxGrid?.Reload();
                Basket = new Baskets();
                ToastService.ShowSuccess("Kurven er gemt");
            }
            else
            {
                ToastService.ShowError(result.Message);
            }
        }
        catch (Exception ex)
        {
            ToastService.ShowError(ex.Message);
        }
    }

    private void DeleteBasketPopup(Baskets? baskets)
    {
        // Rows without a positive Id open no delete popup.
        if (baskets?.Id > 0)
        {
            Basket = baskets;
            DeleteBasketPop = true;
        }
    }

    private async Task DeleteBasket()
    {
        if (Basket?.Id > 0)
        {
            try
            {
                var result = await BasketClient.DeleteBasket(Basket.Id);
                if (result.Success == true)
                {
                    // The stored "selectedBasket" entry is removed only when its Id matches the
                    // deleted one, so any other stored selection is kept.
                    var localStorageBasket = await LocalStorageService.GetItemAsync<Baskets>("selectedBasket");
                    if (localStorageBasket?.Id == Basket.Id)
                    {
                        await LocalStorageService.RemoveItemAsync("selectedBasket");
                    }
                    DeleteBasketPop = false;
                    DxGrid?.Reload();
                    Basket = new Baskets();
                    ToastService.ShowSuccess("Kurven er slettet");
                }
                else
                {
                    ToastService.ShowError(result.Message);
                }
            }
            catch (Exception ex)
            {
                ToastService.ShowError(ex.Message);
            }
        }
    }

    /// <summary>
    /// Cancelling only hides the dialog. Basket keeps the staged record until the next popup call
    /// replaces it.
    /// </summary>
    private void CancelClick()
    {
        DeleteBasketPop = false;
    }
    #endregion GridOperation
}

/*
 * Razor page code-behind that lists the items of the basket saved under "selectedBasket" in local
 * storage. On init it subscribes to AppState's state change event and loads that basket, and each
 * raised event loads it again. Loading fetches the basket's items, pushes their summed sale price
 * to TotalAmountStateProvider and hands the list to the markup through Data. Removing an item
 * deletes it and then reloads, while the discount actions fill DiscountComponent.BasketDiscounts
 * and open its popup.
 */
using Blazored.LocalStorage;
using Blazored.Toast.Services;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Authorization;
using Microsoft.AspNetCore.Components.Web;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using LorraDex.BlazorPlate.Consumers.SellaFen.BasketDiscount;
using LorraDex.BlazorPlate.Consumers.SellaFen.BasketItem;
using LorraDex.BlazorPlate.Models;
using LorraDex.BlazorPlate.Models.SellaFen;
using LorraDex.BlazorPlate.Providers;
using LorraDex.BlazorPlate.Services;

namespace LorraDex.BlazorPlate.Pages.Modules.SellaFen.Cart
{
    
    public partial class Reseipt
    {

        [Inject]
        ILocalStorageService LocalStorageService { get; set; }
        [Inject]
        IBasketItemClient BasketItemClient { get; set; }
        [Inject]
        IToastService ToastService { get; set; }
        [Inject]
        TotalAmountStateProvider TotalAmountStateProvider { get; set; }
        [Inject]
        AppState AppState { get; set; }
        [Inject]
        LoadingService LoadingService { get; set; }
        [Inject]
        IBasketDiscountClient BasketDiscountClient { get; set; }


        private DiscountComponent DiscountComponent { get; set; }
        //Variables
        Baskets Basket = new Baskets();
        string basketName = string.Empty;
        bool ZoomBasket {  get; set; }
        object Data { get; set; }

        protected override async Task OnInitializedAsync()
        {

            // Each raised state change reruns ChooseBasket, so another basket selection is picked
            // up without reloading the page.
            AppState.StateChangeEvent += StateChangeEvent;

            await ChooseBasket();
        }

        private async Task StateChangeEvent(object sender, string message)
        {

            StateHasChanged();

            await ChooseBasket();
            StateHasChanged();
        }

        private async Task ChooseBasket() {

            var basket = await LocalStorageService.GetItemAsync<Baskets>("selectedBasket");
            // When nothing is stored, Basket and basketName keep their current values and no items
            // are fetched.
            if (basket != null)
            {

                Basket = basket;
                basketName = Basket.Name;

               await GetBasketItems();
            }

            StateHasChanged();
        }

        private async Task GetBasketItems()
        {
            LoadingService.IsLoading = true;

            List<BasketItems>_basketItems = new List<BasketItems>();

            // On a failed result the list stays empty, so the total becomes zero and Data becomes
            // an empty list.
            var results = await BasketItemClient.GetBasketItemsByBasketId(Basket.Id);
           
            if (results.Success)
            {
          
                _basketItems = results.Data;
            }
            else { ToastService.ShowError(results.Message); }


            // Items priced 50 and 30 give a total of 80.
            var totalAmount = _basketItems.Sum(x => x.SalePrice);
            TotalAmountStateProvider.SetAmount(totalAmount);
            Data = _basketItems;
            StateHasChanged();

            LoadingService.IsLoading = false;
        }
        private async Task RemoveBasketItem(BasketItems basketItems)
        {

            var results = await BasketItemClient.DeleteBasketItem(basketItems.Id);
            if (results.Success)
            {
                // The list and total are reloaded before the success toast, so the shown amount
                // already excludes the removed item.
                await GetBasketItems();
                ToastService.ShowSuccess("Varen er fjernet fra bonnen");
            }
            else { 
            
                ToastService.ShowError(results.Message); }
         
        }


        private void OpenDiscountPopup()
        {
            DiscountComponent.OpenPopup();
            // A fresh BasketDiscounts with only BasketId set ties this discount to the whole
            // basket rather than to one item.
            DiscountComponent.BasketId = Basket.Id;
            DiscountComponent.BasketDiscounts = new BasketDiscounts();
        }
        private async Task BasketDiscountItem(BasketItems basketItems)
        {


            //Check if basketItems exists into database
            var results = await BasketDiscountClient.GetBasketDiscountByBasketItemId(basketItems.Id);

            // A discount found for the item is loaded for editing; otherwise a new one linked to
            // the item by BasketItemId is started.
            if (results.Success)
            {
                DiscountComponent.BasketDiscounts = results.Data;
            }
            else {

                DiscountComponent.BasketDiscounts = new BasketDiscounts();
                DiscountComponent.BasketDiscounts.BasketItemId = basketItems.Id;
            }

            DiscountComponent.OpenPopup();

        }
    }

}

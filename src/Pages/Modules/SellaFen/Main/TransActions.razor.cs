/*
 * Backs the /transactions page: initialization loads transaction logs from the pagination endpoint
 * with no date range, and the filter method reloads them for StartDate to EndDate. Each path
 * replaces the shared Data field with a new data source built from the injected service provider;
 * startup load errors appear as error toasts.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.Extensions.Localization;
using MudBlazor;
using System.ComponentModel.DataAnnotations;
using LorraDex.AppResources;
using LorraDex.BlazorPlate.Models.SellaFen;
using LorraDex.BlazorPlate.Providers;

namespace LorraDex.BlazorPlate.Pages.Modules.SellaFen.Main
{
    [Route("/transactions")]
    public partial class TransActions
    {
        [Inject]
        private Blazored.Toast.Services.IToastService ToastService { get; set; }
        [Inject]
        private IServiceProvider ServiceProvider { get; set; }
        public DateTime StartDate { get; set; } = DateTime.Today;
        /// <summary>
        /// Defaults to tomorrow so the initial range covers all of today.
        /// </summary>
        public DateTime EndDate { get; set; } = DateTime.Today.AddDays(1);
        object Data;
        protected async override void OnInitialized()
        {
            LoadData();
        }

        void LoadData()
        {
            try
            {
                Data = new DevExpressCustomDataSource<TransationLogs>(ServiceProvider).Load("TransactionLog/GetTransationLogsPagination");
            }
            catch (Exception ex)
            {
                ToastService.ShowError(ex.Message);
            }
        }
        
        async Task LoadFillterData()
        {
            // Invalid ranges are rejected before any reload, leaving the previous Data in place.
            if (StartDate > EndDate)
            {
                ToastService.ShowError("Startdatoen kan ikke være større end slutdatoen.");
                return;
            }
            Data = new DevExpressCustomDataSource<TransationLogs>(ServiceProvider).Load("TransactionLog/GetTransationLogsPagination", StartDate, EndDate);
        }
    }
}

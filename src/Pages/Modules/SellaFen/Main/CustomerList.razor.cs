/*
 * Renders a read-only customer grid with sorting, paging and a search box. On initialisation it
 * builds a DevExpress custom data source for Customers through the injected service provider,
 * loads it from the "Customer/GetCustomerQueryable" path and keeps the result in Data.
 * BuildRenderTree hands Data to a DxGrid and adds six columns through AddColumn. If loading
 * throws, the error only shows as a toast and Data stays null for the grid.
 */
using Blazored.Toast.Services;
using DevExpress.Blazor;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using LorraDex.BlazorPlate.Consumers.CustomerModule;
using LorraDex.BlazorPlate.Extensions;
using LorraDex.BlazorPlate.Models;
using LorraDex.BlazorPlate.Models.CustomerModule;
using LorraDex.BlazorPlate.Models.SellaFen;
using LorraDex.BlazorPlate.Pages.Modules.Shared;
using LorraDex.BlazorPlate.Providers;
using LorraDex.BlazorPlate.Services;

namespace LorraDex.BlazorPlate.Pages.Modules.SellaFen.Main
{
    [Layout(typeof(SellaFenLayout))]
    public class CustomerList : ComponentBase
    {
        [Inject] private ICustomerClient CustomerClient { get; set; }
        [Inject] private IToastService ToastService { get; set; }
        [Inject] private IServiceProvider ServiceProvider { get; set; }
        private Object Data;
        protected override void OnInitialized()
        {
            try
            {
                Data = new DevExpressCustomDataSource<Customers>(ServiceProvider).Load("Customer/GetCustomerQueryable");
            }
            catch (Exception e)
            {
                ToastService.ShowError(e.Message);
            }
        }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenComponent<DxGrid>(0);
            builder.AddAttribute(1, "Data", Data);
            builder.AddAttribute(2, "AllowSort", true);
            builder.AddAttribute(3, "PageSize", 10);
            builder.AddAttribute(4, "ShowSearchBox", true);
            builder.AddAttribute(5, "SearchTextParseMode", GridSearchTextParseMode.GroupWordsByOr);
            builder.AddAttribute(6, "PagerVisible", true);
            // The Columns fragment runs on its own builder. Each AddColumn call adds one
            // DxGridDataColumn there, in call order.
            builder.AddAttribute(7, "Columns", (RenderFragment)(columns =>
            {
                AddColumn(columns, 10, "Customer", "Kundenr", "100px", null);
                AddColumn(columns, 20, "Name", "Navn", null, null);
                AddColumn(columns, 30, "Address1", "Adresse", null, "");
                AddColumn(columns, 40, "PostalCode", "Postnr", "70px", "");
                AddColumn(columns, 50, "City", "By", null, "");
                AddColumn(columns, 60, "Phone", "Telefon", "100px", "");
            }));
            builder.CloseComponent();
        }

        /// <summary>
        /// Sequence numbers come from the base: the column opens at sequence and its attributes use
        /// sequence+1 to sequence+4, so for base 40 that is 40 to 44. The callers space bases 10
        /// apart so the ranges never overlap. A null width or format leaves that attribute out and
        /// the grid uses its default, while its sequence number stays reserved.
        /// </summary>
        private static void AddColumn(RenderTreeBuilder columns, int sequence, string fieldName, string caption, string width, string displayFormat)
        {
            columns.OpenComponent<DxGridDataColumn>(sequence);
            columns.AddAttribute(sequence + 1, "FieldName", fieldName);
            columns.AddAttribute(sequence + 2, "Caption", caption);
            if (width != null)
            {
                columns.AddAttribute(sequence + 3, "Width", width);
            }
            if (displayFormat != null)
            {
                columns.AddAttribute(sequence + 4, "DisplayFormat", displayFormat);
            }
            columns.CloseComponent();
        }
    }
}

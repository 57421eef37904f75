/*
 * Shows landing pages in a filterable, paged table at /general/landingpages and handles creating,
 * editing and deleting them. On initialization it sets the breadcrumbs and loads the list from the
 * landing client into landingPages, which the table renders. Create and edit open the
 * create/update dialog with a page object and reload the whole list after a non-canceled close.
 * Delete asks for confirmation, calls the server, then removes the row locally without reloading.
 * Server failures appear as error snackbars.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Routing;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.AspNetCore.Components.Web.Virtualization;
using Microsoft.AspNetCore.Components.WebAssembly.Http;
using Microsoft.JSInterop;
using LorraDex.BlazorPlate;
using LorraDex.BlazorPlate.Shared;
using MudBlazor;
using LorraDex.BlazorPlate.Contracts.Consumers.General.Landings;
using LorraDex.BlazorPlate.Models;
using LorraDex.BlazorPlate.Models.General;
using LorraDex.AppResources;
using LorraDex.BlazorPlate.Services;
namespace LorraDex.BlazorPlate.Pages.General.LandingPages.LandingComponent
{
    [Route("/general/landingpages")]
    public class LandingPageList : ComponentBase
    {
        [Inject]
        private ILandingClient LandingClient { get; set; }
        [Inject]
        private IDialogService DialogService { get; set; }

        [Inject]
        private ISnackbar Snackbar { get; set; }
        [Inject] 
        private IBreadcrumbService BreadcrumbService { get; set; }

        /// <summary>
        /// Breadcrumbs are set before the await so they show while loading; until data arrives the
        /// table renders the empty initial list.
        /// </summary>
        protected override async Task OnInitializedAsync()
        {
            BreadcrumbService.SetBreadcrumbItems(new List<BreadcrumbItem>
                  {
                    new BreadcrumbItem(Resource.Home, href: "/"),
                    new BreadcrumbItem("Landing Page", href: "#", disabled: true),
                  }
            );
            await GetLandingPages();
        }
        /// <summary>
        /// The list is replaced only on success; on failure the rows already shown stay and the
        /// server message is displayed.
        /// </summary>
        private async Task GetLandingPages()
        {
            var apiResponse = await LandingClient.GetLandingPages();
            if (apiResponse.Success)
                landingPages = apiResponse.Data;
            else
                Snackbar.Add(apiResponse.Message, Severity.Error);
        }
		
         /// <summary>
         /// Bound to the search box; while it is empty every row passes the filter.
         /// </summary>
         private string searchString1 = "";
         
         /// <summary>
         /// Adapts the two-argument filter to the single-argument shape the table's Filter takes,
         /// reading the current search text on each call.
         /// </summary>
         protected bool FilterFunc1(LandingPage landingPages) => FilterFunc(landingPages, searchString1);

    
    /// <summary>
    /// A row matches when the search text is blank or occurs in PageUrl or in the Id's text,
    /// ignoring case; PageDescription is not searched. For example, "12" matches Ids 12, 120 and
    /// 312 and any URL containing "12".
    /// </summary>
    private bool FilterFunc(LandingPage landingPages, string searchString)
    {
        if (string.IsNullOrWhiteSpace(searchString))
            return true;
        if (landingPages.PageUrl.Contains(searchString, StringComparison.OrdinalIgnoreCase))
            return true;
        if (landingPages.Id.ToString().Contains(searchString, StringComparison.OrdinalIgnoreCase))
            return true;
        return false;
    }
        public async Task CreateUpdate(LandingPage landingPages)
        {
            // The key must equal the dialog's LandingPages property name for the parameter to be
            // set.
            var parameters = new DialogParameters { ["LandingPages"] = landingPages };
            var dialog = DialogService.Show<LorraDex.BlazorPlate.Pages.General.LandingPages.LandingComponent.DialogBox.CreateUpdateDialogBox>("Save", parameters);
            var state = await dialog.Result;
            // The dialog closes non-canceled only after a successful save, so reloading here picks
            // up new Ids and edits before the success message.
            if (!state.Canceled)
            {
                await GetLandingPages();
                Snackbar.Add("Data saved successfully", Severity.Success);
            }
        }
        public async Task Delete(LandingPage itemToDelete)
        {
            // A canceled confirmation ends the method without any server call.
            var dialog = DialogService.Show<Shared.Dialog.DeleteConfirmationDialog>("Delete");
            var state = await dialog.Result;
            if (!state.Canceled)
            {
                var response = await LandingClient.DeleteLandingPage(itemToDelete.Id);
                if (response.Success)
                {
                    // Remove finds the row by the same object the row template received, since
                    // that object came from this list.
                    landingPages.Remove(itemToDelete);
                    Snackbar.Add("Deleted successfully", Severity.Success);
                }
                else
                {
                    Snackbar.Add(response.Message, Severity.Error);
                }
            }
        }
        /// <summary>
        /// Starts empty so the table has something to bind before the first load finishes.
        /// </summary>
        IList<LandingPage> landingPages = new List<LandingPage>();

        /// <summary>
        /// Builds a MudTable over landingPages with a toolbar (create button, title, search box),
        /// five header cells, a row template and a pager. Sequence numbers are fixed literals the
        /// renderer diffs on, so they must stay constant and unique in each builder.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenComponent<MudTable<LandingPage>>(0);
            builder.AddAttribute(1, "Items", landingPages);
            builder.AddAttribute(2, "Filter", new Func<LandingPage, bool>(FilterFunc1));
            builder.AddAttribute(3, "ToolBarContent", (RenderFragment)(toolBar =>
            {
                toolBar.OpenComponent<MudTooltip>(4);
                toolBar.AddAttribute(5, "Text", "Opret");
                toolBar.AddAttribute(6, "ChildContent", (RenderFragment)(tooltip =>
                {
                    tooltip.OpenComponent<MudIconButton>(7);
                    tooltip.AddAttribute(8, "Icon", Icons.Material.Filled.CreateNewFolder);
                    tooltip.AddAttribute(9, "aria-label", "upload");
                    // A fresh LandingPage goes to the dialog, which chooses create or update from
                    // its Id.
                    tooltip.AddAttribute(10, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, () => CreateUpdate(new LandingPage())));
                    tooltip.AddAttribute(11, "Color", Color.Info);
                    tooltip.CloseComponent();
                }));
                toolBar.CloseComponent();
                toolBar.OpenComponent<MudSpacer>(13);
                toolBar.CloseComponent();
                toolBar.OpenComponent<MudText>(15);
                toolBar.AddAttribute(16, "Typo", Typo.h6);
                toolBar.AddAttribute(17, "ChildContent", (RenderFragment)(text => text.AddContent(18, "Landing Pages")));
                toolBar.CloseComponent();
                toolBar.OpenComponent<MudSpacer>(20);
                toolBar.CloseComponent();
                toolBar.OpenComponent<MudTextField<string>>(22);
                toolBar.AddAttribute(23, "Placeholder", "Søg");
                toolBar.AddAttribute(24, "Adornment", Adornment.Start);
                toolBar.AddAttribute(25, "AdornmentIcon", Icons.Material.Filled.Search);
                toolBar.AddAttribute(26, "IconSize", Size.Medium);
                toolBar.AddAttribute(27, "Class", "mt-0");
                toolBar.AddAttribute(28, "Value", searchString1);
                // Storing the new text triggers a re-render in which the table reapplies
                // FilterFunc1.
                toolBar.AddAttribute(29, "ValueChanged", EventCallback.Factory.Create<string>(this, value => searchString1 = value));
                toolBar.CloseComponent();
            }));
            builder.AddAttribute(30, "HeaderContent", (RenderFragment)(header =>
            {
                header.OpenComponent<MudTh>(31);
                header.AddAttribute(32, "ChildContent", (RenderFragment)(th => th.AddContent(33, "Id")));
                header.CloseComponent();
                header.OpenComponent<MudTh>(35);
                header.AddAttribute(36, "ChildContent", (RenderFragment)(th => th.AddContent(37, "Side Url")));
                header.CloseComponent();
                header.OpenComponent<MudTh>(39);
                header.AddAttribute(40, "ChildContent", (RenderFragment)(th => th.AddContent(41, "Description")));
                header.CloseComponent();
                header.OpenComponent<MudTh>(43);
                header.AddAttribute(44, "ChildContent", (RenderFragment)(th => th.AddContent(45, "Oprettet")));
                header.CloseComponent();
                // Empty header above the edit and delete button column.
                header.OpenComponent<MudTh>(47);
                header.CloseComponent();
            }));
            // Runs once per shown item with context as that LandingPage, filling its Id, PageUrl,
            // PageDescription and Created cells.
            builder.AddAttribute(48, "RowTemplate", (RenderFragment<LandingPage>)(context => row =>
            {
                row.OpenComponent<MudTd>(49);
                row.AddAttribute(50, "DataLabel", "Id");
                row.AddAttribute(51, "ChildContent", (RenderFragment)(td => td.AddContent(52, context.Id)));
                row.CloseComponent();
                row.OpenComponent<MudTd>(54);
                row.AddAttribute(55, "DataLabel", "Side Url");
                row.AddAttribute(56, "ChildContent", (RenderFragment)(td => td.AddContent(57, context.PageUrl)));
                row.CloseComponent();
                row.OpenComponent<MudTd>(59);
                row.AddAttribute(60, "DataLabel", "Description");
                row.AddAttribute(61, "ChildContent", (RenderFragment)(td => td.AddContent(62, context.PageDescription)));
                row.CloseComponent();
                row.OpenComponent<MudTd>(64);
                row.AddAttribute(65, "DataLabel", "Oprettet");
                row.AddAttribute(66, "ChildContent", (RenderFragment)(td => td.AddContent(67, context.Created)));
                row.CloseComponent();
                row.OpenComponent<MudTd>(69);
                row.AddAttribute(70, "DataLabel", "");
                row.AddAttribute(71, "Class", "d-flex justify-end");
                row.AddAttribute(72, "ChildContent", (RenderFragment)(td =>
                {
                    td.OpenComponent<MudButton>(73);
                    // Edit passes the row's own object, so text typed in the dialog changes the
                    // object this table displays.
                    td.AddAttribute(74, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => CreateUpdate(context)));
                    td.AddAttribute(75, "Color", Color.Primary);
                    td.AddAttribute(76, "Variant", Variant.Outlined);
                    td.AddAttribute(77, "Size", Size.Small);
                    td.AddAttribute(78, "ChildContent", (RenderFragment)(button => button.AddContent(79, "Rediger")));
                    td.CloseComponent();
                    td.AddMarkupContent(80, "&nbsp;&nbsp;");
                    td.OpenComponent<MudButton>(81);
                    // Delete gets the row object so it can send its Id and remove that exact
                    // object from the list.
                    td.AddAttribute(82, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => Delete(context)));
                    td.AddAttribute(83, "Color", Color.Error);
                    td.AddAttribute(84, "Variant", Variant.Outlined);
                    td.AddAttribute(85, "Size", Size.Small);
                    td.AddAttribute(86, "ChildContent", (RenderFragment)(button => button.AddContent(87, "Slet")));
                    td.CloseComponent();
                }));
                row.CloseComponent();
            }));
            builder.AddAttribute(88, "PagerContent", (RenderFragment)(pager =>
            {
                pager.OpenComponent<MudTablePager>(89);
                pager.AddAttribute(90, "RowsPerPageString", "Rækker pr. side");
                pager.CloseComponent();
            }));
            builder.CloseComponent();
        }
    }
}

/*
 * Lists user-role landing page records in a MudTable with a search box and create, edit and delete
 * actions, building its markup in code instead of a Razor template. On initialization it sets the
 * breadcrumbs and loads the rows from IUserRoleLandingClient into userRoleLandingPages, which the
 * table reads through its Items attribute. The search field writes searchString1, and the table
 * calls FilterFunc1 for each row to hide rows that do not match. Create and edit both open
 * CreateUpdateDialogBox and then reload the whole list. Delete asks for confirmation, calls the
 * client and, on success, removes the row locally without reloading.
 */
using MudBlazor;
using LorraDex.AppResources;
using Resource = LorraDex.AppResources.Resource;
using LorraDex.BlazorPlate.Contracts.Consumers.General.Landings;
using ResponseModel = LorraDex.BlazorPlate.Models.ResponseModel<System.Collections.Generic.List<LorraDex.BlazorPlate.Models.General.UserRoleLandingPage>>;
using LorraDex.BlazorPlate.Models;
using LorraDex.BlazorPlate.Models.General;
using LorraDex.BlazorPlate.Pages.General.LandingPages.UserRoleLandingComponent.DialogBox;
using LorraDex.BlazorPlate.Shared.Dialog;
using LorraDex.BlazorPlate.Services;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using System.ComponentModel.DataAnnotations;
using Microsoft.AspNetCore.Authorization;

namespace LorraDex.BlazorPlate.Pages.General.LandingPages.UserRoleLandingComponent
{
    [Route("/general/userrolelandinglist")]
    public class UserRoleLandingList : ComponentBase
    {
        /// <summary>
        /// These MudBlazor icon strings are passed to the create button and to the search field's
        /// start adornment.
        /// </summary>
        private const string CreateIcon = Icons.Material.Filled.CreateNewFolder;
        private const string SearchIcon = Icons.Material.Filled.Search;

        [Inject] private IUserRoleLandingClient UserRoleLandingClient { get; set; } = null!;
        [Inject] private IDialogService DialogService { get; set; } = null!;
        [Inject] private ISnackbar Snackbar { get; set; } = null!;
        /// <summary>
        /// Holds the current text of the toolbar search box. The text field's ValueChanged callback
        /// sets it and FilterFunc1 reads it for every row; an empty or whitespace value shows all
        /// rows.
        /// </summary>
        private string searchString1 = "";

        [Inject] private IBreadcrumbService BreadcrumbService { get; set; } = null!;


        /// <summary>
        /// Holds the rows the table shows. It starts empty so the table can render before the first
        /// load finishes. Each successful load replaces it, and Delete shrinks it in place.
        /// </summary>
        private IList<UserRoleLandingPage> userRoleLandingPages = new List<UserRoleLandingPage>();

        protected override async Task OnInitializedAsync()
        {
            // The second crumb is disabled with href "#", so it shows the current page rather than
            // acting as a link.
            BreadcrumbService.SetBreadcrumbItems(new List<BreadcrumbItem>{
                new BreadcrumbItem(Resource.Home, href: "/", disabled: false),
               new BreadcrumbItem("UserRole LandingPage",  href: "#", disabled: true)
            });
            // Blazor renders once with the empty list while this load is awaited, then renders
            // again after it completes.
            await GetUserRoleLandingPages();
        }

        private async Task GetUserRoleLandingPages()
        {
            // On failure userRoleLandingPages is left as it was, so the table keeps the previous
            // rows (none on the first load) and only the snackbar shows the server's message.
            ResponseModel response = await UserRoleLandingClient.GetUserRoleLandingPages();
            if (response.Success)
            {
                userRoleLandingPages = response.Data;
            }
            else
            {
                Snackbar.Add(response.Message, Severity.Error);
            }
        }

        /// <summary>
        /// Binds the current search text so the filter takes the single-row signature that the
        /// table's Filter attribute expects.
        /// </summary>
        protected bool FilterFunc1(UserRoleLandingPage userRoleLandingPage) => FilterFunc(userRoleLandingPage, searchString1);


        /// <summary>
        /// Matches case-insensitively on a substring of the URL, the role, or the Id written as
        /// text. For example, "3" matches Ids 3, 13 and 30 and any URL containing "3", and "ADMIN"
        /// matches the role "admin".
        /// </summary>
        private bool FilterFunc(UserRoleLandingPage userRoleLandingPage, string searchString)
        {
            if (string.IsNullOrWhiteSpace(searchString))
                return true;
            if (userRoleLandingPage.LandingPageUrl.Contains(searchString, StringComparison.OrdinalIgnoreCase))
                return true;
            if (userRoleLandingPage.Role.Contains(searchString, StringComparison.OrdinalIgnoreCase))
                return true;
            if ($"{userRoleLandingPage.Id}".Contains(searchString, StringComparison.OrdinalIgnoreCase))
                return true;
            return false;
        }

        /// <summary>
        /// Opens the dialog for a fresh entity (create) or an existing row (edit). Nothing is saved
        /// here; after any close the list is reloaded from the server.
        /// </summary>
        public async Task CreateUpdate(UserRoleLandingPage userRoleLandingPage)
        {
            DialogParameters parameters = new DialogParameters
            {
                ["UserRoleLandingPage"] = userRoleLandingPage
            };

            // The row object itself is passed under the parameter name "UserRoleLandingPage", and
            // the title "Save" is used for both create and edit.
            IDialogReference dialog = DialogService.Show<CreateUpdateDialogBox>("Save", parameters);
            // Control waits here until the dialog closes.
            DialogResult result = await dialog.Result!;
            if (!result.Canceled)
            {
                // The list is reloaded rather than patched locally, so the table shows what the
                // server now stores, including a newly created row.
                await GetUserRoleLandingPages();
                Snackbar.Add("Data saved successfully", Severity.Success);
            }
            else
            {
                // The dialog edits the row in place, so a cancel reloads what is saved.
                await GetUserRoleLandingPages();
            }
        }

        public async Task Delete(UserRoleLandingPage itemToDelete)
        {
            // Nothing is deleted unless this dialog closes without being canceled.
            IDialogReference dialog = DialogService.Show<DeleteConfirmationDialog>("Delete");
            DialogResult result = await dialog.Result!;
            if (!result.Canceled)
            {
                // The server delete is keyed only by the row's Id.
                LorraDex.BlazorPlate.Models.ResponseModel<string> response = await UserRoleLandingClient.DeleteUserRoleLandingPage(itemToDelete.Id);
                if (response.Success)
                {
                    // itemToDelete is the same object the row was rendered from, so it is found in
                    // the list and no reload is needed.
                    userRoleLandingPages.Remove(itemToDelete);
                    Snackbar.Add("Deleted successfully", Severity.Success);
                }
                else
                {
                    Snackbar.Add(response.Message, Severity.Error);
                }
            }
        }

        /// <summary>
        /// The integer arguments are sequence numbers that Blazor's diff uses to match frames
        /// between renders. Each one must stay a fixed literal tied to its call site and must never
        /// be computed. Attributes must follow their OpenComponent before anything else is opened.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenComponent<MudTable<UserRoleLandingPage>>(0);
            builder.AddAttribute(1, "Items", userRoleLandingPages);
            // The table runs this delegate for every row on each render, so any change to
            // searchString1 that causes a re-render filters the rows again.
            builder.AddAttribute(2, "Filter", new Func<UserRoleLandingPage, bool>(FilterFunc1));
            builder.AddAttribute(3, "ToolBarContent", (RenderFragment)(toolBarBuilder =>
            {
                toolBarBuilder.OpenComponent<MudTooltip>(4);
                toolBarBuilder.AddAttribute(5, "Text", "Opret");
                toolBarBuilder.AddAttribute(6, "ChildContent", (RenderFragment)(tooltipBuilder =>
                {
                    tooltipBuilder.OpenComponent<MudIconButton>(7);
                    tooltipBuilder.AddAttribute(8, "Icon", CreateIcon);
                    tooltipBuilder.AddAttribute(9, "aria-label", "upload");
                    // A new, empty UserRoleLandingPage is what makes this a create; the edit
                    // button passes an existing row instead.
                    tooltipBuilder.AddAttribute(10, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, () => CreateUpdate(new UserRoleLandingPage())));
                    tooltipBuilder.AddAttribute(11, "Color", Color.Info);
                    tooltipBuilder.CloseComponent();
                }));
                toolBarBuilder.CloseComponent();
                toolBarBuilder.OpenComponent<MudSpacer>(12);
                toolBarBuilder.CloseComponent();
                toolBarBuilder.OpenComponent<MudText>(13);
                toolBarBuilder.AddAttribute(14, "Typo", Typo.h6);
                toolBarBuilder.AddAttribute(15, "ChildContent", (RenderFragment)(textBuilder =>
                {
                    textBuilder.AddContent(16, "Bruger rolle login sider");
                }));
                toolBarBuilder.CloseComponent();
                toolBarBuilder.OpenComponent<MudSpacer>(17);
                toolBarBuilder.CloseComponent();
                toolBarBuilder.OpenComponent<MudTextField<string>>(18);
                toolBarBuilder.AddAttribute(19, "Placeholder", "Søg");
                toolBarBuilder.AddAttribute(20, "Adornment", Adornment.Start);
                toolBarBuilder.AddAttribute(21, "AdornmentIcon", SearchIcon);
                toolBarBuilder.AddAttribute(22, "IconSize", Size.Medium);
                toolBarBuilder.AddAttribute(23, "Class", "mt-0");
                // Value and ValueChanged together form a two-way binding. Because the callback is
                // created with this component as its receiver, the component re-renders after the
                // setter runs, and that re-render applies the new filter.
                toolBarBuilder.AddAttribute(24, "Value", searchString1);
                toolBarBuilder.AddAttribute(25, "ValueChanged", EventCallback.Factory.Create<string>(this, value => searchString1 = value));
                toolBarBuilder.CloseComponent();
            }));
            builder.AddAttribute(26, "HeaderContent", (RenderFragment)(headerBuilder =>
            {
                headerBuilder.OpenComponent<MudTh>(27);
                headerBuilder.AddAttribute(28, "ChildContent", (RenderFragment)(cellBuilder => cellBuilder.AddContent(29, "Id")));
                headerBuilder.CloseComponent();
                headerBuilder.OpenComponent<MudTh>(30);
                headerBuilder.AddAttribute(31, "ChildContent", (RenderFragment)(cellBuilder => cellBuilder.AddContent(32, "Rolle")));
                headerBuilder.CloseComponent();
                headerBuilder.OpenComponent<MudTh>(33);
                headerBuilder.AddAttribute(34, "ChildContent", (RenderFragment)(cellBuilder => cellBuilder.AddContent(35, "Side Url")));
                headerBuilder.CloseComponent();
                headerBuilder.OpenComponent<MudTh>(36);
                headerBuilder.AddAttribute(37, "ChildContent", (RenderFragment)(cellBuilder => cellBuilder.AddContent(38, "Oprettet")));
                headerBuilder.CloseComponent();
                // The fifth header cell is left empty; it sits above the column holding the edit
                // and delete buttons.
                headerBuilder.OpenComponent<MudTh>(39);
                headerBuilder.CloseComponent();
            }));
            // The table invokes this RenderFragment<T> once for each visible row and passes that
            // row in as context.
            builder.AddAttribute(40, "RowTemplate", (RenderFragment<UserRoleLandingPage>)(context => rowBuilder =>
            {
                rowBuilder.OpenComponent<MudTd>(41);
                rowBuilder.AddAttribute(42, "DataLabel", "Id");
                rowBuilder.AddAttribute(43, "ChildContent", (RenderFragment)(cellBuilder => cellBuilder.AddContent(44, context.Id)));
                rowBuilder.CloseComponent();
                rowBuilder.OpenComponent<MudTd>(45);
                rowBuilder.AddAttribute(46, "DataLabel", "Rolle");
                rowBuilder.AddAttribute(47, "ChildContent", (RenderFragment)(cellBuilder => cellBuilder.AddContent(48, context.Role)));
                rowBuilder.CloseComponent();
                rowBuilder.OpenComponent<MudTd>(49);
                rowBuilder.AddAttribute(50, "DataLabel", "Side Url");
                rowBuilder.AddAttribute(51, "ChildContent", (RenderFragment)(cellBuilder => cellBuilder.AddContent(52, context.LandingPageUrl)));
                rowBuilder.CloseComponent();
                rowBuilder.OpenComponent<MudTd>(53);
                rowBuilder.AddAttribute(54, "DataLabel", "Oprettet");
                rowBuilder.AddAttribute(55, "ChildContent", (RenderFragment)(cellBuilder => cellBuilder.AddContent(56, context.Created)));
                rowBuilder.CloseComponent();
                rowBuilder.OpenComponent<MudTd>(57);
                rowBuilder.AddAttribute(58, "DataLabel", "");
                rowBuilder.AddAttribute(59, "Class", "d-flex justify-end");
                rowBuilder.AddAttribute(60, "ChildContent", (RenderFragment)(cellBuilder =>
                {
                    cellBuilder.OpenComponent<MudButton>(61);
                    // Edit passes the rendered row object itself, not a copy, to CreateUpdate.
                    cellBuilder.AddAttribute(62, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => CreateUpdate(context)));
                    cellBuilder.AddAttribute(63, "Color", Color.Primary);
                    cellBuilder.AddAttribute(64, "Variant", Variant.Outlined);
                    cellBuilder.AddAttribute(65, "Size", Size.Small);
                    cellBuilder.AddAttribute(66, "ChildContent", (RenderFragment)(buttonBuilder => buttonBuilder.AddContent(67, "Rediger")));
                    cellBuilder.CloseComponent();
                    // This is raw markup and is not escaped; the two non-breaking spaces separate
                    // the two buttons.
                    cellBuilder.AddMarkupContent(68, "&nbsp;&nbsp;");
                    cellBuilder.OpenComponent<MudButton>(69);
                    cellBuilder.AddAttribute(70, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => Delete(context)));
                    cellBuilder.AddAttribute(71, "Color", Color.Error);
                    cellBuilder.AddAttribute(72, "Variant", Variant.Outlined);
                    cellBuilder.AddAttribute(73, "Size", Size.Small);
                    cellBuilder.AddAttribute(74, "ChildContent", (RenderFragment)(buttonBuilder => buttonBuilder.AddContent(75, "Slet")));
                    cellBuilder.CloseComponent();
                }));
                rowBuilder.CloseComponent();
            }));
            // The pager pages over the rows left after filtering, and RowsPerPageString is the
            // label shown next to the page-size picker.
            builder.AddAttribute(76, "PagerContent", (RenderFragment)(pagerBuilder =>
            {
                pagerBuilder.OpenComponent<MudTablePager>(77);
                pagerBuilder.AddAttribute(78, "RowsPerPageString", "Rækker pr. side");
                pagerBuilder.CloseComponent();
            }));
            builder.CloseComponent();
        }
    }
}

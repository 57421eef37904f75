/*
 * Provides the page layout for the SellaFen module: it shows signed-in users a responsive grid
 * with a header, a navigation sidebar and the page body, and shows everyone else a 401 view.
 * During initialization it subscribes to navigation and loading events, and Dispose removes those
 * subscriptions. It also checks the purchased-module list in local storage and sets the default
 * thread culture to da-DK. IsMobileLayout and IsSidebarExpanded drive both the grid's row and
 * column definitions and the CSS class passed to the navigation menu.
 */
using Blazored.LocalStorage;
using Blazored.Toast;
using Blazored.Toast.Configuration;
using DevExpress.Blazor;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Authorization;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Routing;
using LorraDex.AppResources;
using LorraDex.BlazorPlate.Enums;
using LorraDex.BlazorPlate.Services;
using LorraDex.BlazorPlate.Shared;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;

namespace LorraDex.BlazorPlate.Pages.Modules.Shared
{
    public class SellaFenLayout : LayoutComponentBase, IDisposable
    {
        /// <summary>
        /// This attribute is added to both stylesheet links, the inline style block and the page
        /// div, so these elements all carry the same marker attribute.
        /// </summary>
        private const string ScopeAttribute = "b-d4xgpcgpo8";

        /// <summary>
        /// This value is passed to SellaFenNavMenu as StateCssClass. It is "collapse" from
        /// OnInitialized until the sidebar is first expanded.
        /// </summary>
        private string NavMenuCssClass { get; set; }
        private bool IsLoading { get; set; }

        private bool _isMobileLayout;
        private bool _isSidebarExpanded;
        /// <summary>
        /// Any change in breakpoint state also collapses the sidebar, so a sidebar left open on one
        /// layout does not carry over to the other.
        /// </summary>
        private bool IsMobileLayout
        {
            get => _isMobileLayout;
            set
            {
                _isMobileLayout = value;
                IsSidebarExpanded = false;
            }
        }
        private bool IsSidebarExpanded
        {
            get => _isSidebarExpanded;
            // The CSS class is rewritten only on an actual change, so setting the same value again
            // does nothing.
            set
            {
                if (_isSidebarExpanded != value)
                {
                    NavMenuCssClass = value ? "expand" : "collapse";
                    _isSidebarExpanded = value;
                }
            }
        }
        [Inject]
        private LoadingService LoadingService { get; set; }
        [Inject]
        private NavigationManager NavigationManager { get; set; }

        [Inject]
        private ILocalStorageService LocalStorageService { get; set; }
        /// <summary>
        /// This is a second injection of the same service type as NavigationManager. Only the
        /// purchased-module redirect uses it.
        /// </summary>
        [Inject]
        private NavigationManager NavigationManager1 { get; set; }

        List<PurchaseModuleEnum> modules = new List<PurchaseModuleEnum>();
        /// <summary>
        /// OnInitialized runs before this method, so the event subscriptions and the initial
        /// "collapse" class are already in place while the storage read is awaited.
        /// </summary>
        protected override async Task OnInitializedAsync()
        {
            var purchasedModules = await LocalStorageService.GetItemAsync<List<PurchaseModuleEnum>>("PurchaseModule");
            // A missing or empty "PurchaseModule" entry causes no redirect. Only a non-empty list
            // that lacks SellaFen sends the user to "/".
            if (purchasedModules != null && purchasedModules.Count > 0)
            {
                if (!purchasedModules.Any(x => x == PurchaseModuleEnum.SellaFen))
                {
                    NavigationManager1.NavigateTo("/", false, false);
                }
            }
            // These settings change the process-wide defaults for threads created afterwards. The
            // current thread's culture is not changed here.
            var culture = new CultureInfo("da-DK");
            CultureInfo.DefaultThreadCurrentCulture = culture;
            CultureInfo.DefaultThreadCurrentUICulture = culture;
        }

        /// <summary>
        /// The update detector is always rendered. AuthorizeView then chooses between the two
        /// fragments and ignores the authentication state it passes in.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenComponent<UpdateAvailableDetector>(0);
            builder.CloseComponent();
            builder.OpenComponent<AuthorizeView>(1);
            builder.AddAttribute(2, "Authorized", (RenderFragment<AuthenticationState>)(context => RenderAuthorized));
            builder.AddAttribute(3, "NotAuthorized", (RenderFragment<AuthenticationState>)(context => RenderNotAuthorized));
            builder.CloseComponent();
        }

        private void RenderAuthorized(RenderTreeBuilder builder)
        {
            // The stylesheet links are emitted only for authorized users, so the 401 view renders
            // without these themes.
            builder.AddMarkupContent(0,
                "<link href=\"_content/DevExpress.Blazor.Themes/office-white.bs5.css\" rel=\"stylesheet\" asp-append-version=\"true\" " + ScopeAttribute + ">\r\n" +
                "<link rel=\"stylesheet\" href=\"_content/DevExpress.Blazor.Reporting.Viewer/css/dx-blazor-reporting-components.bs5.css\" " + ScopeAttribute + ">");
            builder.AddMarkupContent(1,
                "<style " + ScopeAttribute + ">\r\n" +
                "    .height100{\r\n" +
                "        height:100vh !important\r\n" +
                "    }\r\n" +
                "    #blazor-error-ui {\r\n" +
                "        background-color: #c64d4d  !important;\r\n" +
                "        color: white !important;\r\n" +
                "    }\r\n" +
                "</style>");

            builder.OpenComponent<BlazoredToasts>(2);
            builder.AddAttribute(3, "Position", ToastPosition.BottomRight);
            builder.CloseComponent();

            builder.OpenComponent<DxLoadingPanel>(4);
            builder.AddAttribute(5, "CssClass", "height100");
            builder.AddAttribute(6, "IndicatorAnimationType", WaitIndicatorAnimationType.Pulse);
            builder.AddAttribute(7, "ApplyBackgroundShading", true);
            // Visible is bound two-way: LoadingService events set IsLoading, and the panel can
            // clear it through VisibleChanged.
            builder.AddAttribute(8, "Visible", IsLoading);
            builder.AddAttribute(9, "VisibleChanged", EventCallback.Factory.Create<bool>(this, value => IsLoading = value));
            builder.AddAttribute(10, "ChildContent", (RenderFragment)RenderPage);
            builder.CloseComponent();
        }

        private void RenderPage(RenderTreeBuilder builder)
        {
            builder.OpenComponent<DxLayoutBreakpoint>(0);
            // The breakpoint is active at widths up to 1200, and its IsActiveChanged callback sets
            // IsMobileLayout. For example, a 900-pixel-wide viewport switches to the stacked
            // layout and collapses the sidebar.
            builder.AddAttribute(1, "MaxWidth", 1200);
            builder.AddAttribute(2, "IsActive", IsMobileLayout);
            builder.AddAttribute(3, "IsActiveChanged", EventCallback.Factory.Create<bool>(this, value => IsMobileLayout = value));
            builder.CloseComponent();

            builder.OpenElement(4, "div");
            builder.AddAttribute(5, "class", "page");
            builder.AddAttribute(6, ScopeAttribute);
            builder.OpenComponent<DxGridLayout>(7);
            builder.AddAttribute(8, "CssClass", "page-layout");
            builder.AddAttribute(9, "Rows", (RenderFragment)RenderRows);
            builder.AddAttribute(10, "Columns", (RenderFragment)RenderColumns);
            builder.AddAttribute(11, "Items", (RenderFragment)RenderItems);
            builder.CloseComponent();
            builder.CloseElement();
        }

        private void RenderRows(RenderTreeBuilder builder)
        {
            // The mobile layout stacks header, sidebar and content in a single column, with the
            // first two rows sized to their content.
            if (IsMobileLayout)
            {
                builder.OpenComponent<DxGridLayoutRow>(0);
                builder.AddAttribute(1, "Areas", "header");
                builder.AddAttribute(2, "Height", "auto");
                builder.CloseComponent();

                builder.OpenComponent<DxGridLayoutRow>(3);
                builder.AddAttribute(4, "Areas", "sidebar");
                builder.AddAttribute(5, "Height", "auto");
                builder.CloseComponent();

                builder.OpenComponent<DxGridLayoutRow>(6);
                builder.AddAttribute(7, "Areas", "content");
                builder.CloseComponent();
            }
            else
            {
                builder.OpenComponent<DxGridLayoutRow>(8);
                builder.AddAttribute(9, "Areas", "header header");
                builder.AddAttribute(10, "Height", "auto");
                builder.CloseComponent();

                builder.OpenComponent<DxGridLayoutRow>(11);
                // On desktop a collapsed sidebar gives both columns to the content area, so the
                // sidebar item has no grid area to fill. An expanded sidebar gives it the
                // auto-width first column.
                builder.AddAttribute(12, "Areas", IsSidebarExpanded ? "sidebar content" : "content content");
                builder.CloseComponent();
            }
        }

        private void RenderColumns(RenderTreeBuilder builder)
        {
            // No columns are defined on mobile, which leaves a single column for the single-name
            // areas in RenderRows.
            if (!IsMobileLayout)
            {
                builder.OpenComponent<DxGridLayoutColumn>(0);
                builder.AddAttribute(1, "Width", "auto");
                builder.CloseComponent();

                builder.OpenComponent<DxGridLayoutColumn>(2);
                builder.CloseComponent();
            }
        }

        private void RenderItems(RenderTreeBuilder builder)
        {
            builder.OpenComponent<DxGridLayoutItem>(0);
            builder.AddAttribute(1, "Area", "header");
            builder.AddAttribute(2, "CssClass", "layout-item");
            builder.AddAttribute(3, "Template", (RenderFragment)(header =>
            {
                header.OpenComponent<SellaFenHeader>(0);
                // The header's toggle is bound two-way to IsSidebarExpanded, so clicking it flips
                // NavMenuCssClass and the row areas on the next render.
                header.AddAttribute(1, "ToggleOn", IsSidebarExpanded);
                header.AddAttribute(2, "ToggleOnChanged", EventCallback.Factory.Create<bool>(this, value => IsSidebarExpanded = value));
                header.CloseComponent();
            }));
            builder.CloseComponent();

            builder.OpenComponent<DxGridLayoutItem>(4);
            builder.AddAttribute(5, "Area", "sidebar");
            builder.AddAttribute(6, "CssClass", "layout-item");
            builder.AddAttribute(7, "Template", (RenderFragment)(sidebar =>
            {
                sidebar.OpenComponent<SellaFenNavMenu>(0);
                sidebar.AddAttribute(1, "StateCssClass", NavMenuCssClass);
                sidebar.CloseComponent();
            }));
            builder.CloseComponent();

            builder.OpenComponent<DxGridLayoutItem>(8);
            builder.AddAttribute(9, "Area", "content");
            builder.AddAttribute(10, "CssClass", "content px-4 layout-item");
            // Body is the routed page content that this layout wraps.
            builder.AddAttribute(11, "Template", (RenderFragment)(content => content.AddContent(0, Body)));
            builder.CloseComponent();
        }

        private void RenderNotAuthorized(RenderTreeBuilder builder)
        {
            builder.OpenComponent<_401>(0);
            builder.AddAttribute(1, "RedirectToLoginIfUserNotAuthenticated", true);
            builder.AddAttribute(2, "RedirectToLoginIfUserNotAuthorized", true);
            // The current address is passed as a path relative to the base URI, so the login flow
            // can return the user to this page.
            builder.AddAttribute(3, "ReturnUrl", NavigationManager.ToBaseRelativePath(NavigationManager.Uri));
            builder.CloseComponent();
        }

        protected override void OnInitialized()
        {
            // Both subscriptions must be removed in Dispose. Otherwise the services keep
            // references to a layout that has already been discarded.
            NavigationManager.LocationChanged += OnLocationChanged;
            LoadingService.LoadingStateChanged += HandleLoadingStateChanged;
            NavMenuCssClass = "collapse";
        }

        private void HandleLoadingStateChanged(bool isLoading)
        {
            IsLoading = isLoading;
            // The loading event comes from LoadingService outside the render cycle, so the layout
            // requests a re-render itself.
            StateHasChanged();
        }
        private async void OnLocationChanged(object sender, LocationChangedEventArgs args)
        {
            // After navigation on the mobile layout, the sidebar is closed so the new page is not
            // covered. The desktop layout keeps its sidebar state.
            if (IsMobileLayout)
            {
                IsSidebarExpanded = false;
                // InvokeAsync runs StateHasChanged on the renderer's dispatcher, because the
                // navigation event is not raised from a render callback.
                await InvokeAsync(StateHasChanged);
            }
        }
        public void Dispose()
        {
            NavigationManager.LocationChanged -= OnLocationChanged;
            LoadingService.LoadingStateChanged -= HandleLoadingStateChanged;
        }
    }
}

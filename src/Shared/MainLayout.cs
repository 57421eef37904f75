/*
 * Lays out every page for users in the Admin role and shows the 401 component to everyone else.
 * OnInitialized reads the text direction from the culture, positions snackbars and subscribes
 * Refresh to two service events. The render tree then reads component state (drawer, dark mode,
 * direction) and shared state from the injected services (overlay flag, breadcrumb items). When
 * either service raises its event, Refresh re-renders the layout so the spinner, overlay and
 * breadcrumbs pick up the new values. Dispose removes both subscriptions added in OnInitialized.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Authorization;
using Microsoft.AspNetCore.Components.Rendering;
using MudBlazor;
using LorraDex.BlazorPlate.Theme;
using static LorraDex.BlazorPlate.Shared._401;
using LorraDex.BlazorPlate.Services;
using LorraDex.BlazorPlate.Contracts.Helpers;
using System.Collections.Generic;
using System.Globalization;

#nullable enable
namespace LorraDex.BlazorPlate.Shared
{
    /// <summary>
    /// The class implements IDisposable so the framework calls Dispose when the layout leaves the
    /// tree, and Dispose is where the service event handlers are detached.
    /// </summary>
    public class MainLayout : LayoutComponentBase, IDisposable
    {
        /// <summary>
        /// Supplies the breadcrumb items for the toolbar and the event that tells the layout those
        /// items changed.
        /// </summary>
        [Inject]
        protected IBreadcrumbService BreadcrumbService { get; set; } = default!;
        [Inject]
        protected IAppStateManager AppStateManager { get; set; } = default!;
        /// <summary>
        /// Used here only to set the snackbar position once during initialization.
        /// </summary>
        [Inject]
        protected ISnackbar Snackbar { get; set; } = default!;
        /// <summary>
        /// Used only to build the return path passed to the 401 component.
        /// </summary>
        [Inject]
        protected NavigationManager NavigationManager { get; set; } = default!;

        /// <summary>
        /// This theme instance is passed to MudThemeProvider on every render, so replacing it
        /// changes the colours of the whole layout.
        /// </summary>
        public MudTheme DefaultTheme { get; set; } = new BpAdminDashboardTheme();
        /// <summary>
        /// Starts true, so the navigation drawer is open on first render. It is changed by
        /// DrawerToggle and by the drawer's own OpenChanged callback.
        /// </summary>
        protected bool DrawerOpen { get; set; } = true;
        /// <summary>
        /// Light mode by default. The app-bar button flips it, and MudThemeProvider writes it back
        /// through IsDarkModeChanged.
        /// </summary>
        protected bool IsDarkMode { get; set; }
        /// <summary>
        /// Set from the current culture once, in OnInitialized. A later culture change does not
        /// update it until a new layout instance initializes.
        /// </summary>
        protected bool IsRightToLeft { get; set; }

        protected override void OnInitialized()
        {
            // Reads the culture in effect when the layout initializes. For a right-to-left
            // language such as Arabic, TextInfo.IsRightToLeft is true; for English it is false.
            var culture = CultureInfo.CurrentCulture;
            IsRightToLeft = culture.TextInfo.IsRightToLeft;

            // Refresh matches the EventHandler signature, so one method serves both events. Each
            // subscription here is undone in Dispose.
            BreadcrumbService.BreadcrumbChanged += Refresh;

            // AppOverlay and GlobalSpinner read the overlay flag during rendering, so this
            // subscription is what makes them react when the flag changes.
            AppStateManager.LoaderOverlayChanged += Refresh;

            // Puts snackbars bottom-left for right-to-left cultures and bottom-right otherwise.
            // This sets the injected snackbar service's configuration, not an option on a single
            // snackbar.
            Snackbar.Configuration.PositionClass = IsRightToLeft ? Defaults.Classes.Position.BottomLeft : Defaults.Classes.Position.BottomRight;
        }

        /// <summary>
        /// Ignores the sender and arguments and only asks Blazor to re-render. The new values are
        /// then read from the services during BuildRenderTree.
        /// </summary>
        protected void Refresh(object? sender, EventArgs e) => StateHasChanged();

        /// <summary>
        /// Called by the drawer's close button and by the toolbar menu button. Each call inverts
        /// the current state, so two clicks return the drawer to where it started.
        /// </summary>
        protected void DrawerToggle()
        {
            DrawerOpen = !DrawerOpen;
        }

        /// <summary>
        /// Only flips the flag. The theme provider, the logo and the toggle icon all read it on the
        /// re-render that follows the click.
        /// </summary>
        protected void DarkModeToggle()
        {
            IsDarkMode = !IsDarkMode;
        }

        /// <summary>
        /// Each sequence number passed to the builder must stay the same for its position in the
        /// tree, because Blazor's diff uses these numbers to match old and new frames. When
        /// editing, keep them unique and increasing within each builder.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder __builder)
        {
            // Rendered outside AuthorizeView, so it is present for authenticated and anonymous
            // users alike.
            __builder.OpenComponent<UpdateAvailableDetector>(0);
            __builder.CloseComponent();
            __builder.AddMarkupContent(1, "\r\n");
            // Chooses Authorized or NotAuthorized content from the current authentication state.
            // Because Roles is set, an authenticated user who is not in the Admin role also gets
            // the NotAuthorized branch.
            __builder.OpenComponent<Microsoft.AspNetCore.Components.Authorization.AuthorizeView>(2);
            __builder.AddAttribute(3, "Roles", "Admin");
            __builder.AddAttribute(4, "Authorized", (RenderFragment<Microsoft.AspNetCore.Components.Authorization.AuthenticationState>)((context) => (__builder2) => {
                // Wraps everything so MudBlazor components lay out right-to-left when
                // IsRightToLeft is true.
                __builder2.OpenComponent<MudRTLProvider>(5);
                __builder2.AddAttribute(6, "RightToLeft", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<bool>(IsRightToLeft));
                __builder2.AddAttribute(7, "ChildContent", (RenderFragment)((__builder3) => {
                    __builder3.OpenComponent<global::MudBlazor.MudThemeProvider>(8);
                    __builder3.AddAttribute(9, "Theme", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::MudBlazor.MudTheme>(DefaultTheme));
                    __builder3.AddAttribute(10, "IsDarkMode", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<bool>(IsDarkMode));
                    // Two-way binding: when the theme provider reports a different dark-mode
                    // value, the callback stores it in IsDarkMode, and the EventCallback
                    // re-renders this component so the logo and the toggle icon follow.
                    __builder3.AddAttribute(11, "IsDarkModeChanged", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<EventCallback<bool>>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create<bool>(this, Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback(this, __value => this.IsDarkMode = __value, IsDarkMode))));
                    __builder3.CloseComponent();
                    // A region starts its own sequence-number space, so the inner 0 does not clash
                    // with the 0 used at the top of this method.
                    __builder3.OpenRegion(1000);
                    // The popover, snackbar and dialog providers render the popups that MudBlazor
                    // components and services request. Placing them here makes them available to
                    // every admin page.
                    __builder3.OpenComponent<global::MudBlazor.MudPopoverProvider>(0);
                    __builder3.CloseComponent();
                    __builder3.CloseRegion();
                    __builder3.AddMarkupContent(12, "\r\n            ");
                    __builder3.OpenComponent<global::MudBlazor.MudSnackbarProvider>(13);
                    __builder3.CloseComponent();
                    __builder3.AddMarkupContent(14, "\r\n            ");
                    // These are the defaults for dialogs opened without their own options:
                    // extra-small, not full width, centred, with the header shown and a close
                    // button. Escape closes them, but a click on the backdrop does not.
                    __builder3.OpenComponent<global::MudBlazor.MudDialogProvider>(15);
                    __builder3.AddAttribute(16, "FullWidth", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<bool?>(false));
                    __builder3.AddAttribute(17, "MaxWidth", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<MaxWidth?>(MaxWidth.ExtraSmall));
                    __builder3.AddAttribute(18, "CloseButton", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<bool?>(true));
                    __builder3.AddAttribute(19, "BackdropClick", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<bool?>(false));
                    __builder3.AddAttribute(20, "NoHeader", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<bool?>(false));
                    __builder3.AddAttribute(21, "Position", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<DialogPosition?>(DialogPosition.Center));
                    __builder3.AddAttribute(22, "CloseOnEscapeKey", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<bool?>(true));
                    __builder3.CloseComponent();
                    __builder3.AddMarkupContent(23, "\r\n            ");
                    __builder3.OpenComponent<AppOverlay>(24);
                    // The overlay flag is read on each render and updates when
                    // LoaderOverlayChanged fires Refresh.
                    __builder3.AddAttribute(25, "OverlayVisible", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<bool>(AppStateManager.OverlayVisible));
                    __builder3.CloseComponent();
                    __builder3.AddMarkupContent(26, "\r\n            ");
                    __builder3.OpenComponent<MudLayout>(27);
                    __builder3.AddAttribute(28, "ChildContent", (RenderFragment)((__builder4) => {
                        // From left to right, the app bar holds the logo, a spacer that pushes the
                        // rest to the far side, the header buttons, a divider, the dark-mode
                        // button, the language switcher and the login links.
                        __builder4.OpenComponent<MudAppBar>(29);
                        __builder4.AddAttribute(30, "ChildContent", (RenderFragment)((__builder5) => {
                            __builder5.OpenComponent<AppLogo>(31);
                            __builder5.AddAttribute(32, "IsDarkMode", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<bool>(IsDarkMode));
                            __builder5.CloseComponent();
                            __builder5.AddMarkupContent(33, "\r\n                    ");
                            __builder5.OpenComponent<global::MudBlazor.MudSpacer>(34);
                            __builder5.CloseComponent();
                            __builder5.AddMarkupContent(35, "\r\n                    ");
                            __builder5.OpenComponent<HeaderButtons>(36);
                            __builder5.CloseComponent();
                            __builder5.AddMarkupContent(37, "\r\n                    ");
                            __builder5.OpenComponent<global::MudBlazor.MudDivider>(38);
                            __builder5.AddAttribute(39, "Vertical", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<bool>(true));
                            __builder5.AddAttribute(40, "FlexItem", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<bool>(true));
                            __builder5.CloseComponent();
                            __builder5.AddMarkupContent(41, "\r\n                    ");
                            __builder5.OpenComponent<MudIconButton>(42);
                            __builder5.AddAttribute(43, "Color", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Color>(Color.Inherit));
                            // The lambda ignores the mouse event arguments. The EventCallback
                            // re-renders this component after DarkModeToggle runs, which swaps the
                            // icon.
                            __builder5.AddAttribute(44, "OnClick", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<EventCallback<Microsoft.AspNetCore.Components.Web.MouseEventArgs>>(EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, 
                                (e) => DarkModeToggle()
                            )));
                            __builder5.AddAttribute(45, "Size", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Size>(Size.Medium));
                            // Shows the sun icon when IsDarkMode is true and the moon icon when it
                            // is false.
                            __builder5.AddAttribute(46, "Icon", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(IsDarkMode ? "fa fa-sun-o" : "fa fa-moon-o"));
                            __builder5.CloseComponent();
                            __builder5.AddMarkupContent(47, "\r\n                    ");
                            __builder5.OpenComponent<LanguageSwitcher>(48);
                            __builder5.CloseComponent();
                            __builder5.AddMarkupContent(49, "\r\n                    ");
                            __builder5.OpenComponent<MudHidden>(50);
                            // MudHidden hides its content at the given breakpoint, so the login
                            // links disappear on extra-small screens.
                            __builder5.AddAttribute(51, "Breakpoint", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Breakpoint>(Breakpoint.Xs));
                            __builder5.AddAttribute(52, "ChildContent", (RenderFragment)((__builder6) => {
                                __builder6.OpenComponent<LoginLinks>(53);
                                __builder6.CloseComponent();
                            }
                            )
                            );
                            __builder5.CloseComponent();
                        }
                        )
                        );
                        __builder4.CloseComponent();
                        __builder4.AddMarkupContent(54, "\r\n                ");
                        __builder4.OpenComponent<MudDrawer>(55);
                        // ClipMode Always keeps the drawer below the app bar instead of
                        // overlapping it.
                        __builder4.AddAttribute(56, "ClipMode", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<DrawerClipMode>(DrawerClipMode.Always));
                        __builder4.AddAttribute(57, "Open", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<bool>(DrawerOpen));
                        // Two-way binding on Open keeps DrawerOpen in step with the drawer. If the
                        // drawer closed itself and DrawerOpen stayed true, the first toggle would
                        // set it to false with no visible change, and only a second click would
                        // reopen the drawer.
                        __builder4.AddAttribute(58, "OpenChanged", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<EventCallback<bool>>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create<bool>(this, Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback(this, __value => DrawerOpen = __value, DrawerOpen))));
                        __builder4.AddAttribute(59, "ChildContent", (RenderFragment)((__builder5) => {
                            __builder5.OpenComponent<MudHidden>(60);
                            // Hidden at medium size and up, so this close button shows only on
                            // small and extra-small screens.
                            __builder5.AddAttribute(61, "Breakpoint", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Breakpoint>(Breakpoint.MdAndUp));
                            __builder5.AddAttribute(62, "ChildContent", (RenderFragment)((__builder6) => {
                                __builder6.OpenComponent<MudIconButton>(63);
                                __builder6.AddAttribute(64, "Icon", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(Icons.Material.Outlined.Close));
                                __builder6.AddAttribute(65, "Color", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Color>(Color.Inherit));
                                // This button sits inside the drawer, so it is visible only while
                                // the drawer is open, and calling DrawerToggle closes the drawer.
                                __builder6.AddAttribute(66, "OnClick", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<EventCallback<Microsoft.AspNetCore.Components.Web.MouseEventArgs>>(EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, 
                                    () => DrawerToggle()
                                )));
                                __builder6.CloseComponent();
                            }
                            )
                            );
                            __builder5.CloseComponent();
                            __builder5.AddMarkupContent(67, "\r\n                    ");
                            // The navigation links live inside the drawer, so they hide whenever
                            // the drawer closes.
                            __builder5.OpenComponent<NavMenu>(68);
                            __builder5.CloseComponent();
                        }
                        )
                        );
                        __builder4.CloseComponent();
                        __builder4.AddMarkupContent(69, "\r\n                ");
                        __builder4.OpenComponent<MudMainContent>(70);
                        __builder4.AddAttribute(71, "ChildContent", (RenderFragment)((__builder5) => {
                            __builder5.OpenComponent<GlobalSpinner>(72);
                            // The spinner and AppOverlay share AppStateManager.OverlayVisible, so
                            // both appear and disappear together.
                            __builder5.AddAttribute(73, "Visible", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<bool>(AppStateManager.OverlayVisible));
                            __builder5.CloseComponent();
                            __builder5.AddMarkupContent(74, "\r\n                    ");
                            __builder5.OpenComponent<MudToolBar>(75);
                            __builder5.AddAttribute(76, "Gutters", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<bool>(false));
                            __builder5.AddAttribute(77, "ChildContent", (RenderFragment)((__builder6) => {
                                __builder6.OpenComponent<MudIconButton>(78);
                                __builder6.AddAttribute(79, "Icon", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(Icons.Material.Outlined.Menu));
                                __builder6.AddAttribute(80, "Color", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Color>(Color.Inherit));
                                // The menu button in the toolbar also calls DrawerToggle, which is
                                // the way to reopen the drawer after closing it.
                                __builder6.AddAttribute(81, "OnClick", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<EventCallback<Microsoft.AspNetCore.Components.Web.MouseEventArgs>>(EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, 
                                    () => DrawerToggle()
                                )));
                                __builder6.AddAttribute(82, "Class", "ml-3");
                                __builder6.CloseComponent();
                                __builder6.AddMarkupContent(83, "\r\n                        ");
                                __builder6.OpenComponent<MudBreadcrumbs>(84);
                                // The items are read on each render, so the breadcrumbs show the
                                // new list once BreadcrumbChanged triggers Refresh.
                                __builder6.AddAttribute(85, "Items", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<List<BreadcrumbItem>>(
                                    BreadcrumbService.BreadcrumbItems
                                ));
                                __builder6.CloseComponent();
                            }
                            )
                            );
                            __builder5.CloseComponent();
                            __builder5.AddMarkupContent(86, "\r\n                    ");
                            __builder5.OpenComponent<MudContainer>(87);
                            __builder5.AddAttribute(88, "ChildContent", (RenderFragment)((__builder6) => {
                                // Body is the routed page content that the layout base class
                                // supplies.
                                __builder6.AddContent(89, 
                                    Body
                                );
                            }
                            )
                            );
                            __builder5.CloseComponent();
                        }
                        )
                        );
                        __builder4.CloseComponent();
                    }
                    )
                    );
                    __builder3.CloseComponent();
                }
                
                ));
                __builder2.CloseComponent();
            }
            ));
            // Shown to anonymous users and to authenticated users without the Admin role. The
            // context parameter carries the authentication state but is not used here.
            __builder.AddAttribute(90, "NotAuthorized", (RenderFragment<Microsoft.AspNetCore.Components.Authorization.AuthenticationState>)((context) => (__builder2) => {
                __builder2.OpenComponent<_401>(91);
                // Anonymous users are sent to login. Authenticated users without the Admin role
                // are not redirected and see the 401 content instead.
                __builder2.AddAttribute(92, "RedirectToLoginIfUserNotAuthenticated", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<bool>(true));
                __builder2.AddAttribute(93, "RedirectToLoginIfUserNotAuthorized", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<bool>(false));
                // ToBaseRelativePath strips the app's base address. With a base path ending in
                // /app/ and a current page of /app/users?id=3, the value passed is users?id=3,
                // which lets login return to the same page.
                __builder2.AddAttribute(94, "ReturnUrl", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(NavigationManager.ToBaseRelativePath(NavigationManager.Uri)));
                __builder2.CloseComponent();
            }
            ));
            __builder.CloseComponent();
        }

        /// <summary>
        /// Without these removals, the services would keep a reference to this layout and go on
        /// calling StateHasChanged on a disposed component whenever either event fires.
        /// </summary>
        public void Dispose()
        {
            BreadcrumbService.BreadcrumbChanged -= Refresh;
            AppStateManager.LoaderOverlayChanged -= Refresh;
        }
    }
}

/*
 * Renders a routed proof-of-concept page that shows the current thread's culture settings in a
 * MudBlazor card, with a tips popover the user can open and close. OnInitialized replaces the
 * breadcrumb trail once, and BuildRenderTree then draws the card by hand from nested render
 * fragments on every render. The only state is the IsTipsOpen flag. Both the Tips button and the
 * popover's Close button flip it through TipsToggle. Each callback is bound to this component, so
 * a click triggers a re-render that passes the new flag to the popover and reads every culture
 * value in the table again.
 */
using global::System.Collections.Generic;
using global::System.Globalization;
using global::Microsoft.AspNetCore.Components;
using global::Microsoft.AspNetCore.Components.Rendering;
using global::Microsoft.AspNetCore.Components.Web;
using global::MudBlazor;
using global::LorraDex.AppResources;
using global::LorraDex.BlazorPlate.Services;

namespace LorraDex.BlazorPlate.Pages.POC.Localization.Properties
{
    [Route("/poc/Localization/properties/cultureInfo")]
    public class CurrentCultureInfo : ComponentBase
    {
        /// <summary>
        /// MudBlazor's Material icon members are compile-time strings, which is what lets this be a
        /// const passed straight to the MudFab's StartIcon.
        /// </summary>
        private const string TipsIcon = Icons.Material.Filled.TipsAndUpdates;

        [Inject] private IBreadcrumbService BreadcrumbService { get; set; } 

        /// <summary>
        /// Starts false, so the popover is hidden on first render. Only TipsToggle changes it, and
        /// the popover sees a new value only after this component re-renders.
        /// </summary>
        private bool IsTipsOpen { get; set; }

        /// <summary>
        /// Flips the flag rather than setting it, so the Tips button both opens and closes the
        /// popover.
        /// </summary>
        private void TipsToggle()
        {
            IsTipsOpen = !IsTipsOpen;
        }

        #region Methods

        /// <summary>
        /// Runs once per component instance, after injection and before the first render, so the
        /// shared breadcrumb bar is replaced each time this page is created. The last item names
        /// this page.
        /// </summary>
        protected override void OnInitialized()
        {
            // Only Home links anywhere. The other four items point at "#" and pass true as their
            // disabled flag, so they show as text that cannot be clicked.
            BreadcrumbService.SetBreadcrumbItems(new List<BreadcrumbItem>
            {
                new(Resource.Home, "/"),
                new(Resource.Proof_of_Concepts, "#", true),
                new(Resource.Localization, "#", true),
                new(Resource.Properties, "#", true),
                new(Resource.Culture_Info, "#", true)
            });
        }

        /// <summary>
        /// Every Open call must be matched by a Close at the same nesting level or the frames end
        /// up unbalanced. The sequence numbers must stay fixed literals so the diff can match
        /// frames between renders. Gaps in the numbering, such as 11, 20 and 31, do no harm.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenComponent<MudCard>(0);
            builder.AddAttribute(1, "Elevation", 5);
            // Child content is handed over as RenderFragment delegates that the card invokes
            // during its own render, so these lambdas run then and not during this method.
            builder.AddAttribute(2, "ChildContent", (RenderFragment)(card =>
            {
                card.OpenComponent<MudCardHeader>(3);
                card.AddAttribute(4, "CardHeaderContent", (RenderFragment)(header =>
                {
                    header.OpenComponent<MudText>(5);
                    header.AddAttribute(6, "Typo", Typo.h6);
                    header.AddAttribute(7, "Color", Color.Primary);
                    header.AddAttribute(8, "Class", "mb-4");
                    header.AddAttribute(9, "ChildContent", (RenderFragment)(title =>
                    {
                        title.AddContent(10, Resource.Culture_Info);

                        title.OpenComponent<MudFab>(12);
                        // Creating the callback with this as receiver makes Blazor re-render this
                        // component after TipsToggle runs, which is how the new IsTipsOpen value
                        // reaches the popover below.
                        title.AddAttribute(13, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, TipsToggle));
                        title.AddAttribute(14, "Label", Resource.Tips);
                        title.AddAttribute(15, "Color", Color.Secondary);
                        title.AddAttribute(16, "StartIcon", TipsIcon);
                        title.AddAttribute(17, "Size", Size.Small);
                        title.AddAttribute(18, "IconSize", Size.Small);
                        title.AddAttribute(19, "Class", "ma-2");
                        title.CloseComponent();

                        title.OpenElement(21, "div");
                        title.AddAttribute(22, "Class", "relative");
                        title.OpenComponent<MudPopover>(23);
                        // The popover follows the flag as it stood at this component's latest
                        // render.
                        title.AddAttribute(24, "Open", IsTipsOpen);
                        title.AddAttribute(25, "Class", "px-4 pt-4");
                        title.AddAttribute(26, "ChildContent", (RenderFragment)(popover =>
                        {
                            popover.OpenComponent<MudElement>(27);
                            popover.AddAttribute(28, "HtmlTag", "h4");
                            // The tip text is a literal string, so unlike the resource-based
                            // labels it reads the same whatever the current culture is.
                            popover.AddAttribute(29, "ChildContent", (RenderFragment)(text =>
                                text.AddContent(30, "This page displays information in the language selected by the user based on their Current Culture settings.")));
                            popover.CloseComponent();

                            popover.OpenComponent<MudButton>(32);
                            // Bound to the same toggle. The button exists only inside the popover
                            // while it is open, so a click here always closes it.
                            popover.AddAttribute(33, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, TipsToggle));
                            popover.AddAttribute(34, "Variant", Variant.Filled);
                            popover.AddAttribute(35, "Color", Color.Error);
                            popover.AddAttribute(36, "Class", "ml-auto mr-n3 mb-1 mt-4");
                            popover.AddAttribute(37, "ChildContent", (RenderFragment)(text =>
                                text.AddContent(38, Resource.Close)));
                            popover.CloseComponent();
                        }));
                        title.CloseComponent();
                        title.CloseElement();
                    }));
                    header.CloseComponent();
                }));
                card.CloseComponent();

                card.OpenComponent<MudCardContent>(40);
                card.AddAttribute(41, "ChildContent", (RenderFragment)(content =>
                {
                    content.OpenComponent<MudSimpleTable>(42);
                    content.AddAttribute(43, "Hover", true);
                    content.AddAttribute(44, "ChildContent", (RenderFragment)(table =>
                    {
                        table.OpenElement(45, "thead");
                        table.OpenElement(46, "tr");
                        table.OpenElement(47, "th");
                        table.AddContent(48, Resource.Property);
                        table.CloseElement();
                        table.OpenElement(50, "th");
                        table.AddContent(51, Resource.Value);
                        table.CloseElement();
                        table.CloseElement();
                        table.CloseElement();

                        table.OpenElement(53, "tbody");

                        table.OpenElement(54, "tr");
                        table.OpenElement(55, "td");
                        table.AddContent(56, Resource.Display_Name);
                        table.CloseElement();
                        table.OpenElement(58, "td");
                        // The display, native and English names come from CurrentUICulture, the
                        // culture that selects UI language, not from CurrentCulture.
                        table.AddContent(59, CultureInfo.CurrentUICulture.DisplayName);
                        table.CloseElement();
                        table.CloseElement();

                        table.OpenElement(61, "tr");
                        table.OpenElement(62, "td");
                        table.AddContent(63, Resource.Native_Name);
                        table.CloseElement();
                        table.OpenElement(65, "td");
                        table.AddContent(66, CultureInfo.CurrentUICulture.NativeName);
                        table.CloseElement();
                        table.CloseElement();

                        table.OpenElement(68, "tr");
                        table.OpenElement(69, "td");
                        table.AddContent(70, Resource.English_Name);
                        table.CloseElement();
                        table.OpenElement(72, "td");
                        table.AddContent(73, CultureInfo.CurrentUICulture.EnglishName);
                        table.CloseElement();
                        table.CloseElement();

                        table.OpenElement(75, "tr");
                        table.OpenElement(76, "td");
                        table.AddContent(77, Resource.Culture_Code);
                        table.CloseElement();
                        table.OpenElement(79, "td");
                        // The two code rows can differ. With CurrentCulture set to fr-FR and
                        // CurrentUICulture set to en-US, this row shows fr-FR and the next row
                        // shows en-US.
                        table.AddContent(80, CultureInfo.CurrentCulture.Name);
                        table.CloseElement();
                        table.CloseElement();

                        table.OpenElement(82, "tr");
                        table.OpenElement(83, "td");
                        table.AddContent(84, Resource.UI_Culture_Code);
                        table.CloseElement();
                        table.OpenElement(86, "td");
                        table.AddContent(87, CultureInfo.CurrentUICulture.Name);
                        table.CloseElement();
                        table.CloseElement();

                        table.OpenElement(89, "tr");
                        table.OpenElement(90, "td");
                        table.AddContent(91, Resource.Culture_Currency_Symbol);
                        table.CloseElement();
                        table.OpenElement(93, "td");
                        // The currency symbol and the date-time pattern are taken from
                        // CurrentCulture's formats, the formatting culture's.
                        table.AddContent(94, CultureInfo.CurrentCulture.NumberFormat.CurrencySymbol);
                        table.CloseElement();
                        table.CloseElement();

                        table.OpenElement(96, "tr");
                        table.OpenElement(97, "td");
                        table.AddContent(98, Resource.Culture_DateTime_Pattern);
                        table.CloseElement();
                        table.OpenElement(100, "td");
                        // Shows the pattern string itself, not a formatted date. For en-US it is
                        // "dddd, MMMM d, yyyy h:mm:ss tt".
                        table.AddContent(101, CultureInfo.CurrentCulture.DateTimeFormat.FullDateTimePattern);
                        table.CloseElement();
                        table.CloseElement();

                        // Closes tbody. Together with the two Close calls after the header row,
                        // this leaves every table element balanced.
                        table.CloseElement();
                    }));
                    content.CloseComponent();
                }));
                card.CloseComponent();
            }));
            builder.CloseComponent();
        }

        #endregion
    }
}

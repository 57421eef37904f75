/*
 * Renders a routed Blazor page that lists the current culture's date and time formatting settings
 * in a MudBlazor card, built directly with RenderTreeBuilder calls. OnInitialized pushes this
 * page's breadcrumb trail to the injected service once. Each render then runs BuildRenderTree,
 * which hands BuildHeader and BuildTable to the card as render fragments. BuildHeader draws the
 * title and a tips popover whose visibility comes from IsTipsOpen, and BuildTable writes one row
 * per entry from GetRows. The only mutable state is that flag, which TipsToggle flips from either
 * of two buttons.
 */
using System.Collections.Generic;
using System.Globalization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using MudBlazor;
using LorraDex.AppResources;
using LorraDex.BlazorPlate.Services;

namespace LorraDex.BlazorPlate.Pages.POC.Localization.Properties
{
    [Route("/poc/Localization/properties/cultureDateTimeFormat")]
    public class CurrentCultureDateTimeFormat : ComponentBase
    {
        /// <summary>
        /// The DI container fills this before OnInitialized runs; the default! initializer only
        /// silences nullability warnings.
        /// </summary>
        [Inject] private IBreadcrumbService BreadcrumbService { get; set; } = default!;

        /// <summary>
        /// The popover reads this as its Open parameter on every render; it starts false, so the
        /// tips stay hidden until the first click.
        /// </summary>
        private bool IsTipsOpen { get; set; }

        /// <summary>
        /// Both the Tips fab and the popover's Close button call this, so each click flips
        /// visibility. The callbacks are created with this component as receiver, so the component
        /// re-renders after the handler and the popover picks up the new value.
        /// </summary>
        private void TipsToggle()
        {
            IsTipsOpen = !IsTipsOpen;
        }

        /// <summary>
        /// Runs once per component instance, so the breadcrumbs are set on navigation to the page,
        /// not on each re-render. Only Home is a real link; the other four crumbs are disabled
        /// placeholders that spell out the path down to this page.
        /// </summary>
        protected override void OnInitialized()
        {
            BreadcrumbService.SetBreadcrumbItems(new List<BreadcrumbItem>
            {
                new BreadcrumbItem(Resource.Home, href:"/"),
                new BreadcrumbItem(Resource.Proof_of_Concepts, href: "#", disabled: true),
                new BreadcrumbItem(Resource.Localization, href: "#", disabled: true),
                new BreadcrumbItem(Resource.Properties, href: "#", disabled: true),
                new BreadcrumbItem(Resource.DateTime_Format, href: "#", disabled: true),
            });
        }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // Sequence numbers are fixed literals tied to source position so the diff can match
            // frames between renders. Each fragment passed to a child component is rendered into
            // that child's own tree, which is why BuildHeader and BuildTable can both restart at
            // 0.
            builder.OpenComponent<MudCard>(0);
            builder.AddAttribute(1, "Elevation", 5);
            builder.AddAttribute(2, "ChildContent", (RenderFragment)(card =>
            {
                card.OpenComponent<MudCardHeader>(3);
                // Passing the method group as a RenderFragment defers BuildHeader until the card
                // header renders its slot.
                card.AddAttribute(4, "CardHeaderContent", (RenderFragment)BuildHeader);
                card.CloseComponent();

                card.OpenComponent<MudCardContent>(5);
                card.AddAttribute(6, "ChildContent", (RenderFragment)BuildTable);
                card.CloseComponent();
            }));
            builder.CloseComponent();
        }

        private void BuildHeader(RenderTreeBuilder header)
        {
            header.OpenComponent<MudText>(0);
            header.AddAttribute(1, "Typo", Typo.h6);
            header.AddAttribute(2, "Color", Color.Primary);
            header.AddAttribute(3, "Class", "mb-4");
            header.AddAttribute(4, "ChildContent", (RenderFragment)(title =>
            {
                title.AddContent(5, Resource.DateTime_Format);

                title.OpenComponent<MudFab>(6);
                title.AddAttribute(7, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, TipsToggle));
                title.AddAttribute(8, "Label", Resource.Tips);
                title.AddAttribute(9, "Color", Color.Secondary);
                title.AddAttribute(10, "StartIcon", Icons.Material.Filled.TipsAndUpdates);
                title.AddAttribute(11, "Size", Size.Small);
                title.AddAttribute(12, "IconSize", Size.Small);
                title.AddAttribute(13, "Class", "ma-2");
                title.CloseComponent();

                // IsTipsOpen is read here at render time, so opening or closing the popover only
                // takes effect on the re-render that follows a toggle.
                title.OpenElement(14, "div");
                title.AddAttribute(15, "Class", "relative");
                title.OpenComponent<MudPopover>(16);
                title.AddAttribute(17, "Open", IsTipsOpen);
                title.AddAttribute(18, "Class", "px-4 pt-4");
                title.AddAttribute(19, "ChildContent", (RenderFragment)(popover =>
                {
                    popover.OpenComponent<MudElement>(20);
                    popover.AddAttribute(21, "HtmlTag", "h4");
                    popover.AddAttribute(22, "ChildContent", (RenderFragment)(tip =>
                        tip.AddContent(23, "The DateTime format displayed on this page is based on the current culture, and will be shown in the language chosen by the user.")));
                    popover.CloseComponent();

                    popover.OpenComponent<MudButton>(24);
                    // Because the popover is only shown while the flag is true, toggling from here
                    // always closes it.
                    popover.AddAttribute(25, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, TipsToggle));
                    popover.AddAttribute(26, "Variant", Variant.Filled);
                    popover.AddAttribute(27, "Color", Color.Error);
                    popover.AddAttribute(28, "Class", "ml-auto mr-n3 mb-1 mt-4");
                    popover.AddAttribute(29, "ChildContent", (RenderFragment)(close => close.AddContent(30, Resource.Close)));
                    popover.CloseComponent();
                }));
                title.CloseComponent();
                title.CloseElement();
            }));
            header.CloseComponent();
        }

        private void BuildTable(RenderTreeBuilder content)
        {
            content.OpenComponent<MudSimpleTable>(0);
            // With a fixed header and a fixed height, the heading row stays in place while the
            // rows scroll inside the table.
            content.AddAttribute(1, "Hover", true);
            content.AddAttribute(2, "FixedHeader", true);
            content.AddAttribute(3, "Style", "height:650px");
            content.AddAttribute(4, "ChildContent", (RenderFragment)(table =>
            {
                table.OpenElement(5, "thead");
                table.OpenElement(6, "tr");
                table.OpenElement(7, "th");
                table.AddContent(8, Resource.Property);
                table.CloseElement();
                table.OpenElement(9, "th");
                table.AddContent(10, Resource.Value);
                table.CloseElement();
                table.CloseElement();
                table.CloseElement();

                table.OpenElement(11, "tbody");
                // Every row reuses sequence numbers 12 to 16. With no keys, the diff pairs rows by
                // position, which matches because GetRows returns the same 25 properties in the
                // same order every time.
                foreach (var (property, value) in GetRows())
                {
                    table.OpenElement(12, "tr");
                    table.OpenElement(13, "td");
                    table.AddContent(14, property);
                    table.CloseElement();
                    table.OpenElement(15, "td");
                    // AddContent with an object renders the value's string form, so the Calendar
                    // object and the FirstDayOfWeek and CalendarWeekRule enums appear as their
                    // ToString text.
                    table.AddContent(16, value);
                    table.CloseElement();
                    table.CloseElement();
                }
                table.CloseElement();
            }));
            content.CloseComponent();
        }

        /// <summary>
        /// Returns pairs of a localized label and a raw value. For example, under en-US the
        /// Date_Separator row holds "/" and the Day_Names row holds "Sunday, Monday, ...,
        /// Saturday".
        /// </summary>
        private static List<(string Property, object Value)> GetRows()
        {
            // Reads CurrentCulture, the formatting culture, which may differ from the UI language.
            // GetRows runs on each render, so a culture change shows up on the next re-render.
            var format = CultureInfo.CurrentCulture.DateTimeFormat;

            // Array properties are flattened with string.Join so each fits in one cell. Scalar
            // values stay as object and are formatted only when the table renders.
            return new List<(string Property, object Value)>
            {
                (Resource.AM_Designator, format.AMDesignator),
                (Resource.PM_Designator, format.PMDesignator),
                (Resource.Calendar, format.Calendar),
                (Resource.Date_Separator, format.DateSeparator),
                (Resource.First_Day_of_Week, format.FirstDayOfWeek),
                (Resource.Calendar_Week_Rule, format.CalendarWeekRule),
                (Resource.Full_DateTime_Pattern, format.FullDateTimePattern),
                (Resource.Long_Date_Pattern, format.LongDatePattern),
                (Resource.Long_Time_Pattern, format.LongTimePattern),
                (Resource.Month_Day_Pattern, format.MonthDayPattern),
                (Resource.RFC1123_Pattern, format.RFC1123Pattern),
                (Resource.Short_Date_Pattern, format.ShortDatePattern),
                (Resource.Short_Time_Pattern, format.ShortTimePattern),
                (Resource.Sortable_DateTime_Pattern, format.SortableDateTimePattern),
                (Resource.Time_Separator, format.TimeSeparator),
                (Resource.Universal_Sortable_DateTime_Pattern, format.UniversalSortableDateTimePattern),
                (Resource.Year_Month_Pattern, format.YearMonthPattern),
                (Resource.Abbreviated_Day_Names, string.Join(", ", format.AbbreviatedDayNames)),
                (Resource.Shortest_Day_Names, string.Join(", ", format.ShortestDayNames)),
                (Resource.Day_Names, string.Join(", ", format.DayNames)),
                (Resource.Abbreviated_Month_Names, string.Join(", ", format.AbbreviatedMonthNames)),
                (Resource.Month_Names, string.Join(", ", format.MonthNames)),
                (Resource.Native_Calendar_Name, format.NativeCalendarName),
                (Resource.Abbreviated_Month_Genitive_Names, string.Join(", ", format.AbbreviatedMonthGenitiveNames)),
                (Resource.Month_Genitive_Names, string.Join(", ", format.MonthGenitiveNames)),
            };
        }
    }
}

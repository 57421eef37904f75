/*
 * Renders a routed proof-of-concept page that shows the local time zone, its current offset from
 * UTC and the local time in a MudBlazor card, next to a tips popover. OnInitialized replaces the
 * breadcrumb trail once, and BuildRenderTree draws the card from nested render fragments on each
 * render. IsTipsOpen is the only state, and both the Tips and Close buttons flip it through
 * TipsToggle. The re-render after such a click is also the only time the clock values are read
 * again, since nothing refreshes them on a timer.
 */
using global::System;
using global::System.Collections.Generic;
using global::Microsoft.AspNetCore.Components;
using global::Microsoft.AspNetCore.Components.Rendering;
using global::Microsoft.AspNetCore.Components.Web;
using global::MudBlazor;
using global::LorraDex.AppResources;
using global::LorraDex.BlazorPlate.Services;

namespace LorraDex.BlazorPlate.Pages.POC.Localization.Properties
{
    [Route("/poc/Localization/properties/cultureTimeZoneInfo")]
    public class CurrentCultureTimeZoneInfo : ComponentBase
    {
        private const string TipsIcon = Icons.Material.Filled.TipsAndUpdates;

        [Inject] private IBreadcrumbService BreadcrumbService { get; set; }

        /// <summary>
        /// Starts false, so the popover is hidden on first render. Only TipsToggle changes it.
        /// </summary>
        private bool IsTipsOpen { get; set; }

        /// <summary>
        /// Each click on the Tips button or the popover's Close button flips the flag. Because the
        /// callbacks name this component as receiver, Blazor re-renders it afterwards and the
        /// popover gets the new value.
        /// </summary>
        private void TipsToggle()
        {
            IsTipsOpen = !IsTipsOpen;
        }


        #region Methods

        /// <summary>
        /// Runs once per component instance, before the first render. Only Home is a link; the four
        /// "#" items pass true to show as disabled text, ending with this page's name.
        /// </summary>
        protected override void OnInitialized()
        {
            BreadcrumbService.SetBreadcrumbItems(new List<BreadcrumbItem>
            {
                new(Resource.Home, "/"),
                new(Resource.Proof_of_Concepts, "#", true),
                new(Resource.Localization, "#", true),
                new(Resource.Properties, "#", true),
                new(Resource.Time_Zone_Info, "#", true)
            });
        }

        /// <summary>
        /// Every Open call needs a matching Close at the same level. The sequence numbers must stay
        /// fixed literals so frames can be matched between renders, and gaps in them are harmless.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenComponent<MudCard>(0);
            builder.AddAttribute(1, "Elevation", 5);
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
                        title.AddContent(10, Resource.Time_Zone_Info);

                        title.OpenComponent<MudFab>(12);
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
                        // Read at render time, so the popover shows the flag as it stood at this
                        // component's latest render.
                        title.AddAttribute(24, "Open", IsTipsOpen);
                        title.AddAttribute(25, "Class", "px-4 pt-4");
                        title.AddAttribute(26, "ChildContent", (RenderFragment)(popover =>
                        {
                            popover.OpenComponent<MudElement>(27);
                            popover.AddAttribute(28, "HtmlTag", "h4");
                            popover.AddAttribute(29, "ChildContent", (RenderFragment)(text =>
                                text.AddContent(30, "On this page, the Time Zone information is displayed in the language selected by the user based on their Current Culture.")));
                            popover.CloseComponent();

                            popover.OpenComponent<MudButton>(32);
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
                        table.AddContent(56, Resource.Browser_Time_Zone);
                        table.CloseElement();
                        table.OpenElement(58, "td");
                        // TimeZoneInfo.Local comes from the system the code runs on, not from
                        // CurrentCulture or CurrentUICulture.
                        table.AddContent(59, TimeZoneInfo.Local.DisplayName);
                        table.CloseElement();
                        table.CloseElement();

                        table.OpenElement(61, "tr");
                        table.OpenElement(62, "td");
                        table.AddContent(63, Resource.Time_Zone_OffSet);
                        table.CloseElement();
                        table.OpenElement(65, "td");
                        // The offset is computed for the current moment, so daylight saving time
                        // is included. A zone at UTC+1 in winter shows 02:00:00 during summer
                        // time. The TimeSpan prints in the culture-invariant form, for example
                        // -05:00:00 for a zone five hours behind UTC.
                        table.AddContent(66, TimeZoneInfo.Local.GetUtcOffset(DateTime.Now));
                        table.CloseElement();
                        table.CloseElement();

                        table.OpenElement(68, "tr");
                        table.OpenElement(69, "td");
                        table.AddContent(70, Resource.Local_Time);
                        table.CloseElement();
                        table.OpenElement(72, "td");
                        // TimeOnly drops the date, and its text uses the current culture's short
                        // time pattern. At 14:05 it shows "2:05 PM" under en-US and "14:05" under
                        // de-DE, without seconds.
                        table.AddContent(73, TimeOnly.FromDateTime(DateTime.Now));
                        table.CloseElement();
                        table.CloseElement();

                        // Closes tbody, balancing the OpenElement call that started the body rows.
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

/*
 * Renders a localization demo page as a card whose header holds a title, a tips button and a
 * popover, and whose body holds two tabs that each show a localized string read a different way.
 * OnInitialized sets the breadcrumb trail once through the injected breadcrumb service before the
 * first render. The only state that changes is IsTipsOpen. TipsToggle flips it, from either the
 * header button or the Close button inside the popover, and BuildRenderTree passes the new value
 * to the popover's Open parameter. The first tab reads Resource.Lorem from the static resource
 * class. The second calls LocalizationService.GetString with a key on each render of that panel.
 */
using System.Collections.Generic;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using MudBlazor;
using LorraDex.BlazorPlate.Contracts.Services;
using LorraDex.BlazorPlate.Services;
using Resource = LorraDex.AppResources.Resource;

namespace LorraDex.BlazorPlate.Pages.POC.Localization;

/// <summary>
/// The route makes this class a routable page. It has no markup file, so all of its UI comes from
/// the BuildRenderTree override below.
/// </summary>
[Route("/poc/Localization/resources")]
public class Resources : ComponentBase
{
    /// <summary>
    /// MudBlazor icons are string constants, so this can be a compile-time const that is passed
    /// straight to the button's StartIcon parameter.
    /// </summary>
    private const string TipsIcon = Icons.Material.Filled.TipsAndUpdates;

    /// <summary>
    /// Controls whether the tips popover is visible. It starts false, so the popover is closed on
    /// first render.
    /// </summary>
    private bool IsTipsOpen { get; set; }

    /// <summary>
    /// Set by dependency injection before OnInitialized runs. The null! initializer only silences
    /// the nullable warning and is always overwritten.
    /// </summary>
    [Inject] private ILocalizationService LocalizationService { get; set; } = null!;

    [Inject] private IBreadcrumbService BreadcrumbService { get; set; } = null!;

    /// <summary>
    /// Runs once per component instance, before the first render. Of the four breadcrumbs only Home
    /// links anywhere; the other three use "#" and are disabled, so they display as plain trail
    /// text.
    /// </summary>
    protected override void OnInitialized()
    {
        BreadcrumbService.SetBreadcrumbItems(new List<BreadcrumbItem>
        {
            new BreadcrumbItem(Resource.Home, href: "/"),
            new BreadcrumbItem(Resource.Proof_of_Concepts, href: "#", disabled: true),
            new BreadcrumbItem(Resource.Localization, href: "#", disabled: true),
            new BreadcrumbItem(Resource.Resources, href: "#", disabled: true)
        });
    }

    /// <summary>
    /// The callbacks are created with this as receiver, so Blazor re-renders the component after
    /// each click and the popover sees the new value. For example, a click on the header button
    /// turns false into true and opens it, and Close turns it back to false.
    /// </summary>
    private void TipsToggle() => IsTipsOpen = !IsTipsOpen;

    /// <summary>
    /// Sequence numbers must stay unique literals that do not change between renders. The renderer
    /// matches frames by them when diffing, so reusing a number or computing it at runtime would
    /// give wrong or costly updates.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<MudCard>(0);
        builder.AddAttribute(1, "Elevation", 5);
        // Each RenderFragment lambda runs when the child component renders its content, not at
        // this point. Values such as IsTipsOpen are therefore read on every render.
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
                    title.AddContent(10, Resource.Culture_Based_Resources);
                    // These whitespace markup frames keep the spacing between the title text, the
                    // button and the popover wrapper as inline content.
                    title.AddMarkupContent(11, "\r\n                ");
                    title.OpenComponent<MudFab>(12);
                    // Opens the popover from the header, or closes it if it is already open, since
                    // both buttons share the same toggle.
                    title.AddAttribute(13, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, TipsToggle));
                    title.AddAttribute(14, "Label", Resource.Tips);
                    title.AddAttribute(15, "Color", Color.Secondary);
                    title.AddAttribute(16, "StartIcon", TipsIcon);
                    title.AddAttribute(17, "Size", Size.Small);
                    title.AddAttribute(18, "IconSize", Size.Small);
                    title.AddAttribute(19, "Class", "ma-2");
                    title.CloseComponent();
                    title.AddMarkupContent(20, "\r\n                ");
                    // Plain div that wraps the popover. HTML attribute names are case-insensitive,
                    // so the browser treats "Class" as the class attribute.
                    title.OpenElement(21, "div");
                    title.AddAttribute(22, "Class", "relative");
                    title.OpenComponent<MudPopover>(23);
                    // Passed on every render, so the popover's visibility always mirrors
                    // IsTipsOpen.
                    title.AddAttribute(24, "Open", IsTipsOpen);
                    title.AddAttribute(25, "Class", "px-4 pt-4");
                    // Five h4 paragraphs separated by dividers, followed by a Close button. These
                    // paragraphs are literal English and are not localized, unlike the title,
                    // labels and tab contents.
                    title.AddAttribute(26, "ChildContent", (RenderFragment)(tips =>
                    {
                        tips.OpenComponent<MudElement>(27);
                        tips.AddAttribute(28, "HtmlTag", "h4");
                        tips.AddAttribute(29, "ChildContent", (RenderFragment)(text =>
                            text.AddContent(30, "This page features multilingual resource strings displayed in the language selected by the current user.")));
                        tips.CloseComponent();
                        tips.AddMarkupContent(31, "\r\n                        ");
                        tips.OpenComponent<MudDivider>(32);
                        tips.CloseComponent();
                        tips.AddMarkupContent(33, "\r\n                        ");
                        tips.OpenComponent<MudElement>(34);
                        tips.AddAttribute(35, "HtmlTag", "h4");
                        tips.AddAttribute(36, "Class", "mt-4");
                        tips.AddAttribute(37, "ChildContent", (RenderFragment)(text =>
                            text.AddContent(38, "The localized strings can be accessed directly by calling [ResourceName].[Key], which is automatically generated when you add a new .resx file.")));
                        tips.CloseComponent();
                        tips.AddMarkupContent(39, "\r\n                        ");
                        tips.OpenComponent<MudDivider>(40);
                        tips.CloseComponent();
                        tips.AddMarkupContent(41, "\r\n                        ");
                        tips.OpenComponent<MudElement>(42);
                        tips.AddAttribute(43, "HtmlTag", "h4");
                        tips.AddAttribute(44, "Class", "mt-4");
                        tips.AddAttribute(45, "ChildContent", (RenderFragment)(text =>
                            text.AddContent(46, "ASP.NET Core localization provides IStringLocalizer that uses .resx files to store localization resources.")));
                        tips.CloseComponent();
                        tips.AddMarkupContent(47, "\r\n                        ");
                        tips.OpenComponent<MudDivider>(48);
                        tips.CloseComponent();
                        tips.AddMarkupContent(49, "\r\n                        ");
                        tips.OpenComponent<MudElement>(50);
                        tips.AddAttribute(51, "HtmlTag", "h4");
                        tips.AddAttribute(52, "Class", "mt-4");
                        tips.AddAttribute(53, "ChildContent", (RenderFragment)(text =>
                            text.AddContent(54, "The localized strings can also be accessed indirectly through ILocalizationService, which implements IStringLocalizer by providing the key of the resource string in the .resx file.")));
                        tips.CloseComponent();
                        tips.AddMarkupContent(55, "\r\n                        ");
                        tips.OpenComponent<MudDivider>(56);
                        tips.CloseComponent();
                        tips.AddMarkupContent(57, "\r\n                        ");
                        tips.OpenComponent<MudElement>(58);
                        tips.AddAttribute(59, "HtmlTag", "h4");
                        tips.AddAttribute(60, "Class", "mt-4");
                        tips.AddAttribute(61, "ChildContent", (RenderFragment)(text =>
                            text.AddContent(62, "You're not limited to using .resx files. By implementing IStringLocalizer, any data source can be used, such as Excel Spreadsheets, JSON, SQL Databases, and more.")));
                        tips.CloseComponent();
                        tips.AddMarkupContent(63, "\r\n                        ");
                        tips.OpenComponent<MudDivider>(64);
                        tips.CloseComponent();
                        tips.AddMarkupContent(65, "\r\n                        ");
                        tips.OpenComponent<MudButton>(66);
                        // Reuses TipsToggle. Because this button only shows while the popover is
                        // open, clicking it always closes the popover.
                        tips.AddAttribute(67, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, TipsToggle));
                        tips.AddAttribute(68, "Variant", Variant.Filled);
                        tips.AddAttribute(69, "Color", Color.Error);
                        tips.AddAttribute(70, "Class", "ml-auto mr-n3 mb-1 mt-4");
                        tips.AddAttribute(71, "ChildContent", (RenderFragment)(text =>
                            text.AddContent(72, Resource.Close)));
                        tips.CloseComponent();
                    }));
                    title.CloseComponent();
                    title.CloseElement();
                }));
                header.CloseComponent();
            }));
            card.CloseComponent();
            // The header component is closed before the content starts. The whitespace frame sits
            // between the two as a sibling inside the card.
            card.AddMarkupContent(73, "\r\n    ");
            card.OpenComponent<MudCardContent>(74);
            card.AddAttribute(75, "ChildContent", (RenderFragment)(content =>
            {
                // Holds two tab panels, one for each way of reading a localized string.
                content.OpenComponent<MudTabs>(76);
                content.AddAttribute(77, "Elevation", 2);
                content.AddAttribute(78, "Rounded", true);
                content.AddAttribute(79, "ApplyEffectsToContainer", true);
                content.AddAttribute(80, "PanelClass", "pa-6");
                content.AddAttribute(81, "ChildContent", (RenderFragment)(tabs =>
                {
                    tabs.OpenComponent<MudTabPanel>(82);
                    // Turns off text-transform so the tab titles keep their exact mixed case,
                    // since they show code notation.
                    tabs.AddAttribute(83, "Style", "text-transform:none");
                    tabs.AddAttribute(84, "Text", "[ResourceName].[Key]");
                    tabs.AddAttribute(85, "ChildContent", (RenderFragment)(panel =>
                    {
                        panel.OpenComponent<MudText>(86);
                        panel.AddAttribute(87, "Align", Align.Justify);
                        panel.AddAttribute(88, "ChildContent", (RenderFragment)(text =>
                            text.AddContent(89, Resource.Lorem)));
                        panel.CloseComponent();
                        // Raw markup frames are inserted as HTML without encoding, which is why
                        // the hr tag here renders as an element.
                        panel.AddMarkupContent(90, "\r\n                <hr>\r\n                ");
                        panel.OpenComponent<MudElement>(91);
                        panel.AddAttribute(92, "ChildContent", (RenderFragment)(image =>
                            image.AddMarkupContent(93, "<img style=\"width:100%\" src=\"/images/code-screenshots/static-resource-class.png\">")));
                        panel.CloseComponent();
                    }));
                    tabs.CloseComponent();
                    tabs.AddMarkupContent(94, "\r\n            ");
                    tabs.OpenComponent<MudTabPanel>(95);
                    tabs.AddAttribute(96, "Style", "text-transform:none");
                    // The tab title is literal text naming the call. It is not evaluated.
                    tabs.AddAttribute(97, "Text", "LocalizationService.GetString(Key)");
                    tabs.AddAttribute(98, "ChildContent", (RenderFragment)(panel =>
                    {
                        panel.OpenComponent<MudText>(99);
                        panel.AddAttribute(100, "Align", Align.Justify);
                        panel.AddAttribute(101, "ChildContent", (RenderFragment)(text =>
                            text.AddContent(102, LocalizationService.GetString("Ispum"))));
                        panel.CloseComponent();
                        panel.AddMarkupContent(103, "\r\n                <hr>\r\n                ");
                        panel.OpenComponent<MudElement>(104);
                        panel.AddAttribute(105, "ChildContent", (RenderFragment)(image =>
                            image.AddMarkupContent(106, "<img style=\"width:100%\" src=\"/images/code-screenshots/istringlocalizer-service.png\">")));
                        panel.CloseComponent();
                    }));
                    tabs.CloseComponent();
                }));
                content.CloseComponent();
            }));
            card.CloseComponent();
        }));
        // Closes the root MudCard, which matches the OpenComponent call at sequence 0 and
        // completes the tree.
        builder.CloseComponent();
    }
}

/*
 * Renders a MudNavMenu from two static tables: Home first, then one link per Links entry, then a
 * collapsible "POC" group holding the PocLinks. Every entry goes through AddLink, which turns a
 * tuple into a MudNavLink, so adding a page means adding a tuple rather than render code.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Routing;
using MudBlazor;
using LorraDex.AppResources;

namespace LorraDex.BlazorPlate.Shared;

/// <summary>
/// The admin menu in MainLayout's drawer: a link to each page that nothing else links to.
/// </summary>
public class NavMenu : ComponentBase
{
    /// <summary>
    /// These texts are read once, when the type is first used, whereas Resource.Home below is read
    /// on every render.
    /// </summary>
    private static readonly (string Href, string Text, string Icon)[] Links =
    {
        ("/company", "Company", Icons.Material.Filled.Business),
        ("/general/smsintegration", "SMS", Icons.Material.Filled.Sms),
        ("/general/landingpages", "Landing pages", Icons.Material.Filled.Web),
        ("/general/userrolelandinglist", "Role landing pages", Icons.Material.Filled.AssignmentInd),
        ("/general/kompasIntegration", "Kompas integration", Icons.Material.Filled.SyncAlt),
        ("/sellafen", "POS", Icons.Material.Filled.PointOfSale),
        ("/tenants", Resource.Tenants, Icons.Material.Filled.Apartment),
    };

    /// <summary>
    /// The proof-of-concept pages; an applicant's edit page opens from the applicants list.
    /// </summary>
    private static readonly (string Href, string Text, string Icon)[] PocLinks =
    {
        ("/poc/fluentValidation/ClientSideValidation", Resource.Client_Side_Validation, Icons.Material.Filled.FactCheck),
        ("/poc/authorization/serverSideAuthorization/AddApplicant", Resource.Add_Applicant, Icons.Material.Filled.PersonAdd),
        ("/poc/authorization/clientSideAuthorization/applicants", Resource.Applicants, Icons.Material.Filled.People),
        ("/poc/Localization/resources", Resource.Resources, Icons.Material.Filled.Translate),
        ("/poc/Localization/properties/cultureInfo", Resource.Culture_Info, Icons.Material.Filled.Language),
        ("/poc/Localization/properties/cultureDateTimeFormat", Resource.DateTime_Format, Icons.Material.Filled.DateRange),
        ("/poc/Localization/properties/cultureTimeZoneInfo", Resource.Time_Zone_Info, Icons.Material.Filled.AccessTime),
    };

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<MudNavMenu>(0);
        builder.AddAttribute(1, "ChildContent", (RenderFragment)(menu =>
        {
            // Match All makes Home active only on the exact root path; with Prefix, as the other
            // links use, "/" would match every page.
            AddLink(menu, "/", Resource.Home, Icons.Material.Filled.Home, NavLinkMatch.All);
            foreach (var link in Links)
            {
                AddLink(menu, link.Href, link.Text, link.Icon, NavLinkMatch.Prefix);
            }
            // AddLink writes sequence numbers 0 to 5 into this same builder, so the group starts
            // at 6; repeating 0 to 5 for each link is what a loop produces, and the diff accepts
            // it.
            menu.OpenComponent<MudNavGroup>(6);
            menu.AddAttribute(7, "Title", "POC");
            menu.AddAttribute(8, "Icon", Icons.Material.Filled.Science);
            menu.AddAttribute(9, "ChildContent", (RenderFragment)(group =>
            {
                foreach (var link in PocLinks)
                {
                    AddLink(group, link.Href, link.Text, link.Icon, NavLinkMatch.Prefix);
                }
            }));
            menu.CloseComponent();
        }));
        builder.CloseComponent();
    }

    private static void AddLink(RenderTreeBuilder builder, string href, string text, string icon, NavLinkMatch match)
    {
        // Static and given the caller's builder, so it adds frames to whichever fragment is being
        // built, the menu or the POC group, without wrapping them in a region.
        builder.OpenComponent<MudNavLink>(0);
        builder.AddAttribute(1, "Href", href);
        builder.AddAttribute(2, "Icon", icon);
        builder.AddAttribute(3, "Match", match);
        builder.AddAttribute(4, "ChildContent", (RenderFragment)(link => link.AddContent(5, text)));
        builder.CloseComponent();
    }
}

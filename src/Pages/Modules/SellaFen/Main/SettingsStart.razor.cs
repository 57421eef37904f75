/*
 * Code-behind for the page routed at /settings, holding only the index of its active tab, which
 * starts at zero.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.Extensions.Localization;
using MudBlazor;
using System.ComponentModel.DataAnnotations;
using LorraDex.AppResources;
using LorraDex.BlazorPlate.Models.SellaFen;
using LorraDex.BlazorPlate.Pages.Modules.SellaFen.Components.Settings;

namespace LorraDex.BlazorPlate.Pages.Modules.SellaFen.Main
{
    [Route("/settings")]
    public partial class SettingsStart
    {
        private int ActiveTabIndex { get; set; }
    }
}

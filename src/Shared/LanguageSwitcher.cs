using System.Globalization;
using Blazored.LocalStorage;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using MudBlazor;

namespace LorraDex.BlazorPlate.Shared;

/// <summary>
/// Picks the app's language. The choice is kept in local storage and applied when the app
/// starts, so picking one reloads the app.
/// </summary>
public class LanguageSwitcher : ComponentBase
{
    public const string CultureKey = "Culture";

    /// <summary>
    /// The cultures the app names (the POS runs in da-DK); the first is the default.
    /// </summary>
    public static readonly string[] Cultures = { "en-US", "da-DK" };

    [Inject] private ILocalStorageService LocalStorage { get; set; }
    [Inject] private NavigationManager NavigationManager { get; set; }

    /// <summary>
    /// Called at start, before the app runs: applies the stored culture, or the default.
    /// </summary>
    public static async Task ApplyStoredCulture(ILocalStorageService localStorage)
    {
        var name = await localStorage.GetItemAsync<string>(CultureKey);
        var culture = new CultureInfo(Cultures.Contains(name) ? name : Cultures[0]);
        CultureInfo.DefaultThreadCurrentCulture = culture;
        CultureInfo.DefaultThreadCurrentUICulture = culture;
    }

    private async Task Choose(string name)
    {
        await LocalStorage.SetItemAsync(CultureKey, name);
        NavigationManager.NavigateTo(NavigationManager.Uri, forceLoad: true);
    }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<MudMenu>(0);
        builder.AddAttribute(1, "Icon", Icons.Material.Filled.Translate);
        builder.AddAttribute(2, "Color", Color.Inherit);
        builder.AddAttribute(3, "ChildContent", (RenderFragment)(menu =>
        {
            foreach (var name in Cultures)
            {
                menu.OpenComponent<MudMenuItem>(4);
                menu.AddAttribute(5, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, () => Choose(name)));
                menu.AddAttribute(6, "ChildContent", (RenderFragment)(item =>
                    item.AddContent(7, new CultureInfo(name).NativeName)));
                menu.CloseComponent();
            }
        }));
        builder.CloseComponent();
    }
}

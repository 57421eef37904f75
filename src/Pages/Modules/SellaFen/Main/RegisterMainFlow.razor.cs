/*
 * Shows a register screen as a row of DevExpress tabs: a register tab followed by payment tabs. On
 * initialization it reads the "MainRegister" entry from browser local storage, fetches that
 * register by id and sets two flags. The render tree checks those flags, hiding the mobile-pay
 * tab, or the card and split tabs, only when the fetched register reports no such integration.
 * Each tab page wraps its component in two card divs. Payment components receive a TabChange
 * callback that switches the active tab through ChangeTab.
 */
#nullable disable

using Blazored.LocalStorage;
using DevExpress.Blazor;
using DevExpress.XtraReports.UI;
using FluentValidation;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using MudBlazor;
using MudBlazor.Services;
using LorraDex.BlazorPlate.Consumers.SellaFen.Register;
using LorraDex.BlazorPlate.Enums;
using LorraDex.BlazorPlate.Helpers;
using LorraDex.BlazorPlate.Models;
using LorraDex.BlazorPlate.Models.SellaFen;
using LorraDex.BlazorPlate.Pages.Modules.SellaFen.Components.Payments;
using LorraDex.BlazorPlate.Pages.Modules.Shared;
using static System.Net.Mime.MediaTypeNames;

namespace LorraDex.BlazorPlate.Pages.Modules.SellaFen.Main;

[Layout(typeof(SellaFenLayout))]

public class RegisterMainFlow : ComponentBase
{
    /// <summary>
    /// A CSS scope attribute, added to the two wrapper divs in each tab page. No stylesheet in this
    /// project selects it.
    /// </summary>
    private const string ScopeAttribute = "b-rzi18codlv";

    [Inject] private ILocalStorageService LocalStorageService { get; set; }
    [Inject] private IRegisterClient RegisterClient { get; set; }

    private int ActiveTabIndex { get; set; }
    private bool isTerminalNotIntegrated;
    private bool isMobilePayNotIntegrated;

    protected override async Task OnInitializedAsync()
    {
        // If nothing is stored, both flags stay false, so every tab renders.
        var mainRegister = await LocalStorageService.GetItemAsync<MainRegister>("MainRegister");

        if (mainRegister != null)
        {
            var register = await RegisterClient.GetRegistersById((int)mainRegister.RegisterId);

            // A failed lookup also leaves both flags false, keeping the mobile-pay, card and split
            // tabs visible.
            if (register.Success)
            {
                //terminal is not integrated
                if(register.Data.POSTerminal == (int)POSTerminalEnum.None)
                {
                    isTerminalNotIntegrated = true;
                }

                //mobilepay is not integrated
                if (register.Data.POSMobilePay == (int)POSMobilePayEnum.None)
                {
                    isMobilePayNotIntegrated = true;
                }
            }
        }
    }

    protected async Task ChangeTab(int tabIndex)
    {
        ActiveTabIndex = tabIndex;
        // Re-renders so that DxTabs receives the new ActiveTabIndex requested by a child payment
        // component.
        StateHasChanged();
    }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<DxTabs>(0);
        builder.AddAttribute(1, "ActiveTabIndex", ActiveTabIndex);
        // Writes user tab clicks back into ActiveTabIndex, so the next render does not reset the
        // tabs to an old index.
        builder.AddAttribute(2, "ActiveTabIndexChanged", EventCallback.Factory.Create<int>(this, value => ActiveTabIndex = value));
        builder.AddAttribute(3, "ChildContent", (RenderFragment)(tabs =>
        {
            // The register tab is the only one without a TabChange callback. Each tab keeps a
            // fixed sequence number from 4 to 10, so the diff stays stable when the conditional
            // tabs below are skipped.
            AddTabPage<RegisterListFlow>(tabs, 4, "Kasse", false);
            AddTabPage<CashPay>(tabs, 5, "Kontant betaling", true);

            if (!isMobilePayNotIntegrated)
            {
                AddTabPage<MobilePay>(tabs, 6, "Mobilpay betaling", true);
            }

            if (!isTerminalNotIntegrated)
            {
                AddTabPage<CartPay>(tabs, 7, "Kort betaling", true);
                AddTabPage<SplitPay>(tabs, 8, "Split betaling", true);
            }

            AddTabPage<InvoicePay>(tabs, 9, "Faktura betaling", true);
            AddTabPage<PrePaymentInvoice>(tabs, 10, "Forudbetaling", true);
        }));
        builder.CloseComponent();
    }

    /// <summary>
    /// Wraps each page in a region, so the inner sequence numbers 0 to 11 can repeat for every tab
    /// without clashing. The sequence argument only identifies the region within the parent
    /// fragment.
    /// </summary>
    private void AddTabPage<TContent>(RenderTreeBuilder builder, int sequence, string text, bool withTabChange) where TContent : IComponent
    {
        builder.OpenRegion(sequence);
        builder.OpenComponent<DxTabPage>(0);
        builder.AddAttribute(1, "Text", text);
        builder.AddAttribute(2, "ChildContent", (RenderFragment)(page =>
        {
            page.OpenElement(3, "div");
            page.AddAttribute(4, "class", "card tabs-border-top-0 tabs-border-radius-top-0");
            page.AddAttribute(5, "style", "min-height: 60vh");
            page.AddAttribute(6, ScopeAttribute);
            page.OpenElement(7, "div");
            page.AddAttribute(8, "class", "card-body");
            page.AddAttribute(9, ScopeAttribute);
            page.OpenComponent<TContent>(10);
            // When withTabChange is true, TContent must accept a TabChange parameter of type
            // EventCallback<int>; otherwise Blazor rejects the unknown parameter while rendering.
            if (withTabChange)
            {
                page.AddAttribute(11, "TabChange", EventCallback.Factory.Create<int>(this, ChangeTab));
            }
            page.CloseComponent();
            page.CloseElement();
            page.CloseElement();
        }));
        builder.CloseComponent();
        builder.CloseRegion();
    }
}

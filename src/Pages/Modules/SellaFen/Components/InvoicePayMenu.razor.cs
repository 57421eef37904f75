/*
 * Handles a two-step choice for sending an invoice. The first SendOrder overload remembers the
 * invoice order type and sets PrintOrEmail. The second pairs that remembered type with an order
 * type, hands both to the parent through IsChangedEvent, then clears PrintOrEmail.
 */
using System.Text.Json;
using DevExpress.Blazor;
using FluentValidation;
using Microsoft.AspNetCore.Components;
using LorraDex.BlazorPlate.Enums;
using LorraDex.BlazorPlate.Models.SellaFen;
using LorraDex.BlazorPlate.Pages.Modules.Shared;
using LorraDex.BlazorPlate.Services;

namespace LorraDex.BlazorPlate.Pages.Modules.SellaFen.Components;

public partial class InvoicePayMenu
{
    [Parameter]
    public EventCallback<ResieptPayMenuModel> IsChangedEvent { get; set; }
	PosInvoiceOrderType _posInvoiceOrderType;
	bool EmailToSend { get; set; } = false;
    bool CreateOrder { get; set; } = false;
	bool CreateOffer { get; set; } = false;
    bool PrintInvoice { get; set; } = false;

    async Task SendOrder(PosInvoiceOrderType type)
    {
        _posInvoiceOrderType = type;
        //POPUP PRINT OR EMAIL:
        PrintOrEmail = true;
    }

    /// <summary>
    /// If this runs before the other overload, the model carries the enum's default value as
    /// PosInvoiceOrderType.
    /// </summary>
    async Task SendOrder(PosOrderType type)
    {

        ResieptPayMenuModel resieptPayMenuModel = new();
        resieptPayMenuModel.PosInvoiceOrderType = _posInvoiceOrderType;
        resieptPayMenuModel.PosOrderType = type;

        await IsChangedEvent.InvokeAsync(resieptPayMenuModel);

        // This is cleared only after the parent's callback finishes, so PrintOrEmail stays true
        // while the callback runs, and also if it throws.
        PrintOrEmail = false;
    }
    string SendEmail;
    string SendSMS;
    bool PrintOrEmail;
}

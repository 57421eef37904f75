using Microsoft.AspNetCore.Components;
using LorraDex.BlazorPlate.Enums;
using LorraDex.BlazorPlate.Models.SellaFen;

namespace LorraDex.BlazorPlate.Pages.Modules.SellaFen.Components;

/// <summary>
/// The receipt menu shown after a sale: print it, or e-mail or text it to the address or number
/// typed in the popup. The pay pages act on the model raised.
/// </summary>
public partial class ResieptPayMenu
{
    [Parameter]
    public EventCallback<ResieptPayMenuModel> IsChangedEvent { get; set; }
    bool EmailToSend;
    bool SmsToSend;
    string SendEmail;
    string SendSMS;

    async Task SendOrder(PosOrderType type)
    {
        EmailToSend = false;
        SmsToSend = false;
        await IsChangedEvent.InvokeAsync(new ResieptPayMenuModel { PosOrderType = type, SendEmail = SendEmail, SendSMS = SendSMS });
    }
}

/*
 * Lays out the register page: a header row with a cashier image, a spacer and three buttons, and
 * below it one of three lists chosen by RegisterSecondaryFlow. Each button sets that field to its
 * own value, 0, 1 or 2. The switch in BuildRenderTree then renders RegisterInventoryList,
 * CustomerList or ReturnList. The field starts at 0, so the inventory list shows first.
 */
using Blazored.LocalStorage;
using Blazored.Toast.Services;
using DevExpress.Blazor;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using MudBlazor;
using System.ComponentModel.DataAnnotations;
using LorraDex.BlazorPlate.Consumers.SellaFen.Basket;
using LorraDex.BlazorPlate.Models;
using LorraDex.BlazorPlate.Models.SellaFen;
using LorraDex.BlazorPlate.Pages.Modules.Shared;
using LorraDex.BlazorPlate.Providers;

namespace LorraDex.BlazorPlate.Pages.Modules.SellaFen.Main
{
    [Layout(typeof(SellaFenLayout))]
    public class RegisterListFlow :ComponentBase
    {
        private int RegisterSecondaryFlow { get; set; } = 0;

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "d-flex flex-row gap-2 pb-3 justify-content-end");
            builder.AddMarkupContent(2, "<div class=\"gridlayout-header gridlayout-item\"><img src=\"/images/SellaFen/cashier.png\" width=\"25px\"></div>");
            builder.OpenComponent<MudSpacer>(3);
            builder.CloseComponent();
            AddFlowButton(builder, 10, 0, "Salgsvare", ButtonRenderStyle.Dark, ButtonRenderStyleMode.Contained);
            AddFlowButton(builder, 20, 1, "Kunder", ButtonRenderStyle.Primary, ButtonRenderStyleMode.Outline);
            AddFlowButton(builder, 30, 2, "Kvitteringer", ButtonRenderStyle.Primary, ButtonRenderStyleMode.Outline);
            builder.CloseElement();

            // Each case has its own sequence number, so changing the flow disposes the list on
            // screen and creates a new one. The new list re-runs its initialisation and reloads
            // its data. A value outside 0 to 2 renders no list.
            switch (RegisterSecondaryFlow)
            {
                case 0:
                    builder.OpenComponent<RegisterInventoryList>(40);
                    builder.CloseComponent();
                    break;
                case 1:
                    builder.OpenComponent<CustomerList>(41);
                    builder.CloseComponent();
                    break;
                case 2:
                    builder.OpenComponent<ReturnList>(42);
                    builder.CloseComponent();
                    break;
            }
        }

        /// <summary>
        /// The button uses sequence to sequence+5, and the callers space bases 10 apart. The click
        /// callback is created with this component as receiver, so once the field changes this
        /// component re-renders and the switch picks the new list.
        /// </summary>
        private void AddFlowButton(RenderTreeBuilder builder, int sequence, int flow, string text, ButtonRenderStyle renderStyle, ButtonRenderStyleMode renderStyleMode)
        {
            builder.OpenComponent<DxButton>(sequence);
            builder.AddAttribute(sequence + 1, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => { RegisterSecondaryFlow = flow; }));
            builder.AddAttribute(sequence + 2, "RenderStyle", renderStyle);
            builder.AddAttribute(sequence + 3, "RenderStyleMode", renderStyleMode);
            builder.AddAttribute(sequence + 4, "Text", text);
            builder.AddAttribute(sequence + 5, "SizeMode", SizeMode.Medium);
            builder.CloseComponent();
        }
    }
}

using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using MudBlazor;

namespace LorraDex.BlazorPlate.Shared;

public class MultipleValuesSelector<TItem> : ComponentBase
{
    /// <summary>
    /// Renders one closable chip per item, in list order. Nothing renders when the list is empty or
    /// not given.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
    #pragma warning disable 1998
        if (Items != null && Items.Any())
        {
            // Sequence numbers repeat on each pass; Blazor matches the chips by position, since no
            // key is set.
            foreach (var item in Items)
            {
                __builder.OpenComponent<MudChip<TItem>>(0);
                __builder.AddAttribute(1, "Color", Color.Error);
                // The lambda captures this item, so each chip's close button removes its own
                // value.
                __builder.AddAttribute(2, "OnClose", EventCallback.Factory.Create<MudChip<TItem>>(this, async () => await RemoveItem(item)));
                __builder.AddAttribute(3, "ChildContent", (RenderFragment)(__builder2 =>
                {
                    // The caller's template decides how an item looks; the chip only adds colour
                    // and the close button.
                    __builder2.AddContent(4, ItemTemplate(item));
                }));
                __builder.CloseComponent();
            }
        }
    #pragma warning restore 1998
    }

    /// <summary>
    ///     The template to use for a single visible item.
    /// </summary>
    [Parameter]
    public RenderFragment<TItem> ItemTemplate { get; set; } = null!;

    /// <summary>
    ///     The collection which will be populated with values.
    /// </summary>
    [Parameter]
    public IList<TItem>? Items { get; set; }

    /// <summary>
    ///     Invoked when the current values changes.
    /// </summary>
    [Parameter]
    public EventCallback OnValuesChanged { get; set; }

    /// <summary>
    /// Changes the caller's list in place before notifying, so the parent sees the smaller list
    /// when its handler runs. Remove drops only the first equal item, so with duplicates one chip
    /// goes per click.
    /// </summary>
    private async Task RemoveItem(TItem item)
    {
        Items!.Remove(item);
        await OnValuesChanged.InvokeAsync();
    }

    /// <summary>
    /// Same order as RemoveItem: empty the shared list first, then notify once.
    /// </summary>
    private async Task ClearItems()
    {
        Items!.Clear();
        await OnValuesChanged.InvokeAsync();
    }
}

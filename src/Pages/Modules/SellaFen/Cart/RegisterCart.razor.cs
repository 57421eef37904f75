/*
 * Builds a page, under the SellaFen layout, that stacks a cart list above a receipt in a
 * DevExpress grid layout with one column and two rows. BuildRenderTree opens the grid and passes
 * three static methods, cast to RenderFragment, as its Rows, Columns and Items parameters. Each
 * item's template wraps its component in a div that carries the shared CSS class and scope
 * attribute.
 */
using DevExpress.Blazor;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using LorraDex.BlazorPlate.Pages.Modules.Shared;

namespace LorraDex.BlazorPlate.Pages.Modules.SellaFen.Cart;

[Layout(typeof(SellaFenLayout))]
public class RegisterCart : ComponentBase
{
    /// <summary>
    /// A CSS scope attribute, added without a value to the wrapper divs. No stylesheet in this
    /// project selects it.
    /// </summary>
    private const string ScopeAttribute = "b-9f8bckr3a5";
    private const string ItemCssClass = "gridlayout-content gridlayout-item";

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // Sequence numbers are fixed per call site and keep rising across all the fragments, so
        // the renderer can match frames between renders; any added call needs its own unused
        // number.
        builder.OpenComponent<DxGridLayout>(0);
        builder.AddAttribute(1, "style", "height:500px");
        builder.AddAttribute(2, "ColumnSpacing", "8px");
        builder.AddAttribute(3, "RowSpacing", "8px");
        builder.AddAttribute(4, "Rows", (RenderFragment)BuildRows);
        builder.AddAttribute(10, "Columns", (RenderFragment)BuildColumns);
        builder.AddAttribute(12, "Items", (RenderFragment)BuildItems);
        builder.CloseComponent();
    }

    private static void BuildRows(RenderTreeBuilder rows)
    {
        // The first row has auto height, so it fits the cart list; the second row holds the
        // receipt at a fixed 100px.
        rows.OpenComponent<DxGridLayoutRow>(5);
        rows.AddAttribute(6, "Height", "auto");
        rows.CloseComponent();
        rows.AddMarkupContent(7, "\r\n        ");
        rows.OpenComponent<DxGridLayoutRow>(8);
        rows.AddAttribute(9, "Height", "100px");
        rows.CloseComponent();
    }

    private static void BuildColumns(RenderTreeBuilder columns)
    {
        // One column with no width set, so both items go in column 0.
        columns.OpenComponent<DxGridLayoutColumn>(11);
        columns.CloseComponent();
    }

    private static void BuildItems(RenderTreeBuilder items)
    {
        items.OpenComponent<DxGridLayoutItem>(13);
        // Row and Column are zero-based indexes into the rows and columns built above.
        items.AddAttribute(14, "Row", 0);
        items.AddAttribute(15, "Column", 0);
        items.AddAttribute(16, "Template", (RenderFragment)(content =>
        {
            content.OpenElement(17, "div");
            content.AddAttribute(18, "class", ItemCssClass);
            content.AddAttribute(19, ScopeAttribute);
            content.OpenComponent<CartList>(20);
            content.CloseComponent();
            content.CloseElement();
        }));
        items.CloseComponent();
        items.AddMarkupContent(21, "\r\n        ");
        items.OpenComponent<DxGridLayoutItem>(22);
        items.AddAttribute(23, "Row", 1);
        items.AddAttribute(24, "Column", 0);
        // The layout has one column, so the receipt spans just that one, below the list.
        items.AddAttribute(25, "ColumnSpan", 1);
        items.AddAttribute(26, "Template", (RenderFragment)(content =>
        {
            content.OpenElement(27, "div");
            content.AddAttribute(28, "class", ItemCssClass);
            content.AddAttribute(29, ScopeAttribute);
            content.OpenComponent<Reseipt>(30);
            content.CloseComponent();
            content.CloseElement();
        }));
        items.CloseComponent();
    }
}

/*
 * Renders a terminal settings page as a searchable grid with create and edit popups, building the
 * whole render tree by hand. OnInitialized loads the terminal list once and hands it to the grid.
 * Opening a popup sets that popup's flag and replaces the shared Terminal and Integration fields.
 * Both popups take their form from TerminalForm, whose editors read and write those same two
 * fields. Search happens in two steps: the text box edits SearchText, and only the search button
 * copies it into GridSearchText, which the grid filters on.
 */
using DevExpress.Blazor;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.Extensions.Localization;
using Microsoft.JSInterop;
using MudBlazor;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;


namespace LorraDex.BlazorPlate.Pages.Modules.SellaFen.Components.Settings
{
    [Layout(typeof(LorraDex.BlazorPlate.Pages.Modules.Shared.SellaFenLayout))]
    public class TerminalList : ComponentBase
    {

        /// <summary>
        /// Runs once, when the component is first initialized, so Data holds the service's
        /// terminals as they were at that moment; nothing shown here loads them again.
        /// </summary>
        protected override void OnInitialized()
        {
            this.Data = this.TerminalTestService.GetTerminals();
        }

        /// <summary>The terminal the open form shows: a new one, or a copy of the row being edited.</summary>
        TestData.TerminalTestData Terminal = new();

        /// <summary>The form layout's data; its Name holds the chosen integration.</summary>
        SelectTerminal Integration = new();

        [Inject] private LorraDex.BlazorPlate.Pages.Modules.SellaFen.TestData.TerminalTestService TerminalTestService { get; set; }

        public class SelectTerminal
        {
            public string Name { get; set; }
        }

        /// <summary>
        /// Typed as object because it goes straight to the grid's Data parameter; the action column
        /// casts each row back to TerminalTestData, so the items must be of that type.
        /// </summary>
        object Data { get; set; }
        string SearchText { get; set; }
        /// <summary>
        /// This is the text the grid actually filters on. It changes only when Søg is clicked, so
        /// typing in the box alone never filters the grid.
        /// </summary>
        string GridSearchText { get; set; }

        /// <summary>
        /// Each of the first two flags drives one popup's Visible parameter; the handlers that open
        /// a popup set its flag to true.
        /// </summary>
        bool CreateTerminal { get; set; }
        bool EditTerminal { get; set; }
        bool DeleteTerminal { get; set; }

        /// <summary>
        /// Emits the toolbar row, then the grid, then the two popups. Sequence numbers are literal
        /// constants within each builder so the render diff stays stable. Nested fragments start
        /// their own numbering at 0.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "d-flex py-2");
            builder.OpenComponent<DxButton>(2);
            builder.AddAttribute(3, "Text", "Opret");
            builder.AddAttribute(4, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () =>
            {
                // Fresh objects, so the create form does not open with values left over from an
                // earlier create or edit.
                Terminal = new TestData.TerminalTestData();
                Integration = new SelectTerminal();
                CreateTerminal = true;
            }));
            builder.AddAttribute(5, "CssClass", "mx-2");
            builder.CloseComponent();
            builder.OpenComponent<MudSpacer>(6);
            builder.CloseComponent();
            builder.OpenComponent<DxTextBox>(7);
            builder.AddAttribute(8, "Text", SearchText);
            // TextChanged keeps SearchText in step with the box, and TextExpression tells the
            // editor which member it is bound to.
            builder.AddAttribute(9, "TextChanged", EventCallback.Factory.Create<string>(this, value => SearchText = value));
            builder.AddAttribute(10, "TextExpression", (Expression<Func<string>>)(() => SearchText));
            builder.CloseComponent();
            builder.OpenComponent<DxButton>(11);
            builder.AddAttribute(12, "Text", "Søg");
            // Example: typing "kasse" only updates SearchText. Clicking Søg copies "kasse" here,
            // and the re-render that follows passes it to the grid's SearchText.
            builder.AddAttribute(13, "Click", EventCallback.Factory.Create<MouseEventArgs>(this, () => GridSearchText = SearchText));
            builder.AddAttribute(14, "CssClass", "mx-2");
            builder.CloseComponent();
            builder.CloseElement();

            builder.OpenComponent<DxGrid>(15);
            builder.AddAttribute(16, "Data", Data);
            builder.AddAttribute(17, "SearchText", GridSearchText);
            builder.AddAttribute(18, "Columns", (RenderFragment)(columns =>
            {
                columns.OpenComponent<DxGridDataColumn>(0);
                columns.AddAttribute(1, "FieldName", "Id");
                columns.AddAttribute(2, "Caption", "Id");
                columns.AddAttribute(3, "Width", "65px");
                columns.CloseComponent();
                columns.OpenComponent<DxGridDataColumn>(4);
                columns.AddAttribute(5, "FieldName", "TerminalName");
                columns.AddAttribute(6, "Caption", "Navn");
                columns.CloseComponent();
                columns.OpenComponent<DxGridDataColumn>(7);
                columns.AddAttribute(8, "FieldName", "TerminalIPAddress");
                columns.AddAttribute(9, "Caption", "Ipadresse");
                columns.AddAttribute(10, "Width", "150px");
                columns.AddAttribute(11, "DisplayFormat", "");
                columns.CloseComponent();
                columns.OpenComponent<DxGridDataColumn>(12);
                columns.AddAttribute(13, "FieldName", "TerminalID");
                columns.AddAttribute(14, "Caption", "Terminal id");
                columns.AddAttribute(15, "Width", "150px");
                columns.AddAttribute(16, "DisplayFormat", "");
                columns.CloseComponent();
                columns.OpenComponent<DxGridDataColumn>(17);
                columns.AddAttribute(18, "Width", "120px");
                // This column has no FieldName, so it shows no data value. The template renders
                // only the per-row action buttons; "Rediger" loads the row's terminal into the form.
                columns.AddAttribute(19, "CellDisplayTemplate", (RenderFragment<GridDataColumnCellDisplayTemplateContext>)(context => cell =>
                {
                    // DataItem is the row object from Data, so this cast holds only while the
                    // service returns TerminalTestData items.
                    var row = (TestData.TerminalTestData)context.DataItem;
                    cell.OpenComponent<DxButton>(0);
                    cell.AddAttribute(1, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () =>
                    {
                        // Copies each field into a new object, so typing in the edit form changes
                        // only this copy and not the row the grid holds in Data. For a row with Id
                        // 3, Terminal becomes a separate object with Id 3 and the same four
                        // strings.
                        Terminal = new TestData.TerminalTestData { Id = row.Id, TerminalName = row.TerminalName, TerminalIPAddress = row.TerminalIPAddress, TerminalID = row.TerminalID, TerminalPass = row.TerminalPass };
                        // Resets the integration choice, so the combo box starts with no value for
                        // every edited row.
                        Integration = new SelectTerminal();
                        EditTerminal = true;
                    }));
                    cell.AddAttribute(2, "Text", "Rediger");
                    cell.AddAttribute(3, "RenderStyle", ButtonRenderStyle.Primary);
                    cell.AddAttribute(4, "RenderStyleMode", ButtonRenderStyleMode.Outline);
                    cell.AddAttribute(5, "SizeMode", SizeMode.Small);
                    cell.CloseComponent();
                    cell.OpenComponent<DxButton>(6);
                    cell.AddAttribute(7, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => DeleteTerminal = true));
                    cell.AddAttribute(8, "Text", "Slet");
                    cell.AddAttribute(9, "RenderStyle", ButtonRenderStyle.Dark);
                    cell.AddAttribute(10, "RenderStyleMode", ButtonRenderStyleMode.Contained);
                    cell.AddAttribute(11, "SizeMode", SizeMode.Small);
                    cell.CloseComponent();
                }));
                columns.CloseComponent();
            }));
            builder.CloseComponent();

            builder.OpenComponent<DxPopup>(19);
            builder.AddAttribute(20, "HeaderText", "Opret Terminal");
            builder.AddAttribute(21, "Visible", CreateTerminal);
            // Writing the flag back when the user closes the popup stops the next render from
            // passing Visible as true and reopening it.
            builder.AddAttribute(22, "VisibleChanged", EventCallback.Factory.Create<bool>(this, value => CreateTerminal = value));
            // TerminalForm is called on each render. The create form offers three integrations and
            // the edit form two, and only the list and the button caption differ between them.
            builder.AddAttribute(23, "ChildContent", TerminalForm(new List<string> { "Ingen", "Manuel", "Bambora" }, "Opret"));
            builder.CloseComponent();

            builder.OpenComponent<DxPopup>(24);
            builder.AddAttribute(25, "HeaderText", "Rediger terminal");
            builder.AddAttribute(26, "Visible", EditTerminal);
            builder.AddAttribute(27, "VisibleChanged", EventCallback.Factory.Create<bool>(this, value => EditTerminal = value));
            builder.AddAttribute(28, "ChildContent", TerminalForm(new List<string> { "Ingen", "Bambora" }, "Gem"));
            builder.CloseComponent();
        }

        /// <summary>
        /// Returns a fragment that lays out four text editors, an integration combo box and a
        /// submit button. The editors' lambdas read this.Terminal, and the layout gets
        /// this.Integration, only when the fragment runs. So the form always shows whatever objects
        /// the open handlers last put in those fields.
        /// </summary>
        private RenderFragment TerminalForm(List<string> integrations, string submitText) => form =>
        {
            form.OpenComponent<DxFormLayout>(0);
            form.AddAttribute(1, "ChildContent", (RenderFragment)(items =>
            {
                items.OpenComponent<DxFormLayoutItem>(0);
                items.AddAttribute(1, "Caption", "Terminal navn:");
                items.AddAttribute(2, "ColSpanSm", 12);
                items.AddAttribute(3, "ChildContent", TestTextEditor(() => Terminal.TerminalName, value => Terminal.TerminalName = value));
                items.CloseComponent();
                items.OpenComponent<DxFormLayoutItem>(4);
                items.AddAttribute(5, "Caption", "Terminal IP");
                items.AddAttribute(6, "ColSpanSm", 12);
                items.AddAttribute(7, "ChildContent", TestTextEditor(() => Terminal.TerminalIPAddress, value => Terminal.TerminalIPAddress = value));
                items.CloseComponent();
                items.OpenComponent<DxFormLayoutItem>(8);
                items.AddAttribute(9, "Caption", "Terminal id");
                items.AddAttribute(10, "ColSpanSm", 12);
                items.AddAttribute(11, "ChildContent", TestTextEditor(() => Terminal.TerminalID, value => Terminal.TerminalID = value));
                items.CloseComponent();
                items.OpenComponent<DxFormLayoutItem>(12);
                items.AddAttribute(13, "Caption", "Terminal kode");
                items.AddAttribute(14, "ColSpanSm", 12);
                items.AddAttribute(15, "ChildContent", TestTextEditor(() => Terminal.TerminalPass, value => Terminal.TerminalPass = value));
                items.CloseComponent();
                items.OpenComponent<DxFormLayoutItem>(16);
                items.AddAttribute(17, "ColSpanSm", 12);
                // Names the property of the layout's Data, here Integration.Name, that this item
                // edits and passes to its template as the context.
                items.AddAttribute(18, "Field", "Name");
                items.AddAttribute(19, "Caption", "Terminal integration:");
                items.AddAttribute(20, "ChildContent", (RenderFragment<object>)(context => editor =>
                {
                    // The cast relies on this item having Field set and the form layout having Data.
                    // Then the form layout passes a ValueEditContext for Integration.Name as the
                    // context, and the combo box reads and writes the value through it.
                    var editContext = (ValueEditContext)context;
                    editor.OpenComponent<DxComboBox<string, string>>(0);
                    editor.AddAttribute(1, "Data", integrations);
                    editor.AddAttribute(2, "Value", (string)editContext.Value);
                    // OnChanged writes the chosen string into Integration.Name through the layout
                    // rather than setting the field directly.
                    editor.AddAttribute(3, "ValueChanged", EventCallback.Factory.Create<string>(this, value => editContext.OnChanged(value)));
                    editor.CloseComponent();
                }));
                items.CloseComponent();
                items.OpenComponent<DxFormLayoutItem>(21);
                items.AddAttribute(22, "ColSpanSm", 2);
                items.AddAttribute(23, "ChildContent", (RenderFragment<object>)(context => button =>
                {
                    button.OpenComponent<DxButton>(0);
                    button.AddAttribute(1, "RenderStyle", ButtonRenderStyle.Primary);
                    button.AddAttribute(2, "RenderStyleMode", ButtonRenderStyleMode.Contained);
                    button.AddAttribute(3, "Text", submitText);
                    button.AddAttribute(4, "SizeMode", SizeMode.Medium);
                    button.CloseComponent();
                }));
                items.CloseComponent();
            }));
            // Integration is read when the fragment runs, so the fresh object an open handler
            // assigns is picked up on the next render.
            form.AddAttribute(2, "Data", Integration);
            form.CloseComponent();
        };

        /// <summary>
        /// Returns a new template on each call. It is a text box bound two-way to the given member
        /// of Terminal, with TextExpression naming that member.
        /// </summary>
        private RenderFragment<object> TestTextEditor(Expression<Func<string>> text, Action<string> textChanged) => context => editor =>
        {
            editor.OpenComponent<DxTextBox>(0);
            // Compiles the expression and invokes it on every render to read the member's current
            // value from whichever Terminal object is in the field now.
            editor.AddAttribute(1, "Text", text.Compile()());
            // The callback is created on this component, so after textChanged writes the value
            // into Terminal, the component re-renders and the box shows the stored value.
            editor.AddAttribute(2, "TextChanged", EventCallback.Factory.Create<string>(this, textChanged));
            editor.AddAttribute(3, "TextExpression", text);
            editor.CloseComponent();
        };

    }

}

/*
 * Lets a user start a cash register session: it loads the selectable registers, then renders a
 * form where a register, a counted start amount and the start date are entered, and a button
 * submits them. OnInitializedAsync fills the register list, sets the start date to the current
 * time and asks the main register client for an active register, taking over its data when one is
 * found. The form fields write straight into the shared MainRegister model through their change
 * callbacks, and StartRegister validates that same model, stamps it with the signed-in user's id
 * and sends it. After a successful start or a found active register, the model is stored in local
 * storage under the key "MainRegister", and a successful start then navigates to "/sellafen".
 */
namespace LorraDex.BlazorPlate.Pages.Modules.SellaFen.Main;

using Blazored.LocalStorage;
using Blazored.Toast.Services;
using DevExpress.Blazor;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Authorization;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using LorraDex.BlazorPlate.Consumers.SellaFen.MainResgisters;
using LorraDex.BlazorPlate.Consumers.SellaFen.Register;

using LorraDex.BlazorPlate.Pages.Modules.Shared;
using LorraDex.BlazorPlate.Models.SellaFen;
using System.Linq.Expressions;
using System.Security.Claims;

/// <summary>
/// Provides features to start a new main register
/// </summary>
[Microsoft.AspNetCore.Components.Layout(typeof(SellaFenLayout))]
[Microsoft.AspNetCore.Components.Route("/registerstart")]
public class RegisterStart : ComponentBase
{
    /// <summary>
    /// The one model the form edits and StartRegister sends; OnInitializedAsync may replace it with
    /// the active register that the client returns.
    /// </summary>
    private MainRegister MainRegister = new MainRegister();
    /// <summary>
    /// Data source for the register combo box; it stays empty when GetRegisters fails, so the combo
    /// box then offers no choices.
    /// </summary>
    private List<LorraDex.BlazorPlate.Models.SellaFen.Registers> RegisterList = new List<Registers>();
    /// <summary>
    /// Set to true when an active register is found or a start succeeds, and to false when
    /// validation or the service call fails.
    /// </summary>
    private bool IsRegisterStart;
    [Microsoft.AspNetCore.Components.Inject]
    private IMainRegisterClient MainRegisterClient { get; set; }
    [Microsoft.AspNetCore.Components.Inject]
    private IToastService ToastService { get; set; }
    [Microsoft.AspNetCore.Components.Inject]
    private IRegisterClient RegisterClient { get; set; }
    [Microsoft.AspNetCore.Components.Inject]
    private AuthenticationStateProvider AuthenticationStateProvider { get; set; }
    [Microsoft.AspNetCore.Components.Inject]
    private ILocalStorageService LocalStorageService { get; set; }
    [Microsoft.AspNetCore.Components.Inject]
    private Microsoft.AspNetCore.Components.NavigationManager NavigationManager { get; set; }


    /// <summary>
    /// Blazor may render once while these awaits are pending and again when they finish, so the
    /// first render can show an empty register list.
    /// </summary>
    protected override async Task OnInitializedAsync()
    {
        var result = await RegisterClient.GetRegisters();

        if (result.Success)
        {
            RegisterList = result.Data;
        }

        // The start date is set before the active-register lookup, which receives the whole model,
        // and it is the value the read-only date field shows.
        MainRegister.StartDate = DateTime.Now;

        if (MainRegister.StartDate != null)
        {

            var res = await MainRegisterClient.GetActiveRegister(MainRegister);

            if (res.Success)
            {
                // Replacing the model makes the form show the active register's values, and a
                // later StartRegister call sends this object.
                MainRegister = res.Data;
                IsRegisterStart = true;
                // Same key that StartRegister writes after a successful start.
                await LocalStorageService.SetItemAsync("MainRegister", MainRegister);
            }
        }
    }

    private async Task StartRegister()
    {
        // Amount must be strictly positive, so an entered 0 or a negative value goes to the else
        // branch and shows the error.
        if (MainRegister != null && MainRegister.Amount > 0 && MainRegister.StartDate != null)
        {
            // RegisterId stays null until a combo box item is chosen; this branch only shows a
            // toast and leaves IsRegisterStart unchanged.
            if (MainRegister.RegisterId == null)
            {
                ToastService.ShowError("Please choose register.");
            }
            else
            {
                var state = await AuthenticationStateProvider.GetAuthenticationStateAsync();
                // When there is no NameIdentifier claim, the null-conditional gives null, and that
                // null is assigned to UserId and sent as it is.
                var userId = state.User.FindFirst(c => c.Type == ClaimTypes.NameIdentifier)?.Value;

                MainRegister.UserId = userId;
                var result = await MainRegisterClient.StartRegister(MainRegister);
                if (result.Success)
                {
                    // Stores the model as it was sent, including the user id; the Data of the
                    // service result is not used here.
                    await LocalStorageService.SetItemAsync("MainRegister", MainRegister);
                    ToastService.ShowSuccess("Register started successfully");
                    IsRegisterStart = true;
                    // Passing false for forceLoad keeps the navigation client-side, without a full
                    // page reload.
                    NavigationManager.NavigateTo("/sellafen", false);
                }
                else
                {
                    // The message of the failed result is shown unchanged.
                    ToastService.ShowError(result.Message);
                    IsRegisterStart = false;
                }
            }
        }
        else
        {
            // The Danish text asks the user to enter a counted amount and choose a date for the
            // count.
            ToastService.ShowError("Indtast venligst et optalt beløb og vælg en dato for optælling.");
            IsRegisterStart = false;
        }
    }

    /// <summary>
    /// The sequence numbers are fixed per call site, and Blazor's diffing matches elements by them
    /// across renders, so an edit must keep them constant and give new elements numbers not already
    /// in use. The layout is a 3x3 grid whose middle column holds the header and the form.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<DxGridLayout>(0);
        builder.AddAttribute(1, "style", "height:500px");
        builder.AddAttribute(2, "ColumnSpacing", "8px");
        builder.AddAttribute(3, "RowSpacing", "8px");
        // Three rows: a 100px header, a middle row of default height for the form, and an
        // auto-height footer.
        builder.AddAttribute(4, "Rows", (RenderFragment)(rows =>
        {
            rows.OpenComponent<DxGridLayoutRow>(5);
            rows.AddAttribute(6, "Height", "100px");
            rows.CloseComponent();
            rows.OpenComponent<DxGridLayoutRow>(8);
            rows.CloseComponent();
            rows.OpenComponent<DxGridLayoutRow>(10);
            rows.AddAttribute(11, "Height", "auto");
            rows.CloseComponent();
        }));
        // Two side columns at 20% each, with the middle column taking its default width.
        builder.AddAttribute(12, "Columns", (RenderFragment)(columns =>
        {
            columns.OpenComponent<DxGridLayoutColumn>(13);
            columns.AddAttribute(14, "Width", "20%");
            columns.CloseComponent();
            columns.OpenComponent<DxGridLayoutColumn>(16);
            columns.CloseComponent();
            columns.OpenComponent<DxGridLayoutColumn>(18);
            columns.AddAttribute(19, "Width", "20%");
            columns.CloseComponent();
        }));
        builder.AddAttribute(20, "Items", (RenderFragment)(items =>
        {
            // Header placed in row 0 of the middle column.
            items.OpenComponent<DxGridLayoutItem>(21);
            items.AddAttribute(22, "Row", 0);
            items.AddAttribute(23, "Column", 1);
            items.AddAttribute(24, "ColumnSpan", 1);
            items.AddAttribute(25, "Template", (RenderFragment)(header =>
            {
                // The elements carry a CSS scope attribute that no stylesheet in this project
                // selects.
                header.AddMarkupContent(26, "<div class=\"gridlayout-header gridlayout-item d-flex  pt-5\" b-l7e4gy457t><h3 b-l7e4gy457t>Opstart af kassen</h3></div>");
            }));
            items.CloseComponent();

            // Form placed in row 1 of the middle column, between the two empty side bars.
            items.OpenComponent<DxGridLayoutItem>(28);
            items.AddAttribute(29, "Row", 1);
            items.AddAttribute(30, "Column", 1);
            items.AddAttribute(31, "Template", (RenderFragment)(content =>
            {
                content.OpenElement(32, "div");
                content.AddAttribute(33, "class", "gridlayout-content gridlayout-item");
                content.AddAttribute(34, "b-l7e4gy457t");
                content.OpenComponent<DxFormLayout>(35);
                content.AddAttribute(36, "ChildContent", (RenderFragment)(form =>
                {
                    form.OpenComponent<DxFormLayoutItem>(37);
                    form.AddAttribute(38, "Caption", "Vælg kasse");
                    form.AddAttribute(39, "ColSpanSm", 12);
                    form.AddAttribute(40, "ChildContent", (RenderFragment<object>)(context => field =>
                    {
                        // Items are Registers objects; the shown text comes from the Name property
                        // and the value from Id, so these strings must match property names on
                        // Registers.
                        field.OpenComponent<DxComboBox<Registers, int?>>(41);
                        field.AddAttribute(42, "Data", RegisterList);
                        field.AddAttribute(43, "NullText", "Vælg Kasse");
                        field.AddAttribute(44, "TextFieldName", "Name");
                        field.AddAttribute(45, "ValueFieldName", "Id");
                        // Value, ValueChanged and ValueExpression together give two-way binding;
                        // the expression tells the component which model member it is bound to.
                        field.AddAttribute(46, "Value", MainRegister.RegisterId);
                        // Each change writes into MainRegister, and because the callback is
                        // created with this component as receiver, the component re-renders
                        // afterwards.
                        field.AddAttribute(47, "ValueChanged", EventCallback.Factory.Create<int?>(this, value => { MainRegister.RegisterId = value; }));
                        field.AddAttribute(48, "ValueExpression", (Expression<Func<int?>>)(() => MainRegister.RegisterId));
                        field.CloseComponent();
                    }));
                    form.CloseComponent();

                    form.OpenComponent<DxFormLayoutItem>(50);
                    form.AddAttribute(51, "Caption", "Optalt start beløb");
                    form.AddAttribute(52, "ColSpanSm", 12);
                    form.AddAttribute(53, "ChildContent", (RenderFragment<object>)(context => field =>
                    {
                        // A double editor whose currency mask and "C" display format follow the
                        // current culture's currency settings.
                        field.OpenComponent<DxSpinEdit<double>>(54);
                        field.AddAttribute(55, "Mask", NumericMask.Currency);
                        field.AddAttribute(56, "DisplayFormat", "C");
                        field.AddAttribute(57, "SizeMode", SizeMode.Large);
                        field.AddAttribute(58, "Value", MainRegister.Amount);
                        field.AddAttribute(59, "ValueChanged", EventCallback.Factory.Create<double>(this, value => { MainRegister.Amount = value; }));
                        field.AddAttribute(60, "ValueExpression", (Expression<Func<double>>)(() => MainRegister.Amount));
                        field.CloseComponent();
                    }));
                    form.CloseComponent();

                    form.OpenComponent<DxFormLayoutItem>(62);
                    form.AddAttribute(63, "Caption", "Dato");
                    form.AddAttribute(64, "ColSpanSm", 12);
                    form.AddAttribute(65, "ChildContent", (RenderFragment<object>)(context => field =>
                    {
                        // Disabled, so the user cannot change the date; it shows the time set in
                        // OnInitializedAsync or the active register's start date.
                        field.OpenComponent<DxDateEdit<DateTime?>>(66);
                        field.AddAttribute(67, "Enabled", false);
                        field.AddAttribute(68, "SizeMode", SizeMode.Large);
                        field.AddAttribute(69, "Date", MainRegister.StartDate);
                        field.AddAttribute(70, "DateChanged", EventCallback.Factory.Create<DateTime?>(this, value => { MainRegister.StartDate = value; }));
                        field.AddAttribute(71, "DateExpression", (Expression<Func<DateTime?>>)(() => MainRegister.StartDate));
                        field.CloseComponent();
                    }));
                    form.CloseComponent();

                    form.OpenComponent<DxFormLayoutItem>(73);
                    form.AddAttribute(74, "ColSpanSm", 12);
                    form.AddAttribute(75, "ChildContent", (RenderFragment<object>)(context => field =>
                    {
                        field.OpenComponent<DxButton>(76);
                        field.AddAttribute(77, "class", "ButtonRightAlign");
                        // The click runs StartRegister; because the callback is created with this
                        // component as receiver, the component re-renders after its task
                        // completes, so changed state appears on screen.
                        field.AddAttribute(78, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, StartRegister));
                        field.AddAttribute(79, "RenderStyle", ButtonRenderStyle.Primary);
                        field.AddAttribute(80, "RenderStyleMode", ButtonRenderStyleMode.Contained);
                        field.AddAttribute(81, "Text", "Start kasse");
                        field.AddAttribute(82, "SizeMode", SizeMode.Medium);
                        field.CloseComponent();
                    }));
                    form.CloseComponent();
                }));
                content.CloseComponent();
                content.CloseElement();
            }));
            items.CloseComponent();

            // Empty left side bar in row 1, column 0.
            items.OpenComponent<DxGridLayoutItem>(84);
            items.AddAttribute(85, "Row", 1);
            items.AddAttribute(86, "Column", 0);
            items.AddAttribute(87, "Template", (RenderFragment)(leftBar =>
            {
                leftBar.AddMarkupContent(88, "<div class=\"gridlayout-left-side-bar gridlayout-item\" b-l7e4gy457t></div>");
            }));
            items.CloseComponent();

            // Empty right side bar in row 1, column 2.
            items.OpenComponent<DxGridLayoutItem>(90);
            items.AddAttribute(91, "Row", 1);
            items.AddAttribute(92, "Column", 2);
            items.AddAttribute(93, "Template", (RenderFragment)(rightBar =>
            {
                rightBar.AddMarkupContent(94, "<div class=\"gridlayout-right-side-bar gridlayout-item\" b-l7e4gy457t></div>");
            }));
            items.CloseComponent();

            // Footer spans all three columns of the last row and hosts the shared Footer
            // component.
            items.OpenComponent<DxGridLayoutItem>(96);
            items.AddAttribute(97, "Row", 2);
            items.AddAttribute(98, "Column", 0);
            items.AddAttribute(99, "ColumnSpan", 3);
            items.AddAttribute(100, "Template", (RenderFragment)(footer =>
            {
                footer.OpenElement(101, "div");
                footer.AddAttribute(102, "class", "gridlayout-footer gridlayout-item");
                footer.AddAttribute(103, "b-l7e4gy457t");
                footer.OpenComponent<Footer>(104);
                footer.CloseComponent();
                footer.CloseElement();
            }));
            items.CloseComponent();
        }));
        builder.CloseComponent();
    }
}

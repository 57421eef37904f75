/*
 * Shows discounts in a DevExpress grid and lets the user create, edit and delete them through two
 * popups, with the whole UI built by hand in BuildRenderTree. The grid's data source is created
 * once in OnInitialized. The shared Discount field serves as both the edit form's model and the
 * delete target. CreateUpdateDiscount and DeleteDiscountPopup set that field and raise a
 * visibility flag, then SaveDiscountDetails or DeleteDiscount send it through IDiscountClient. On
 * success they close the popup, reload the grid through the captured reference and reset Discount;
 * failures and exceptions become error toasts and leave the popup open.
 */
using DevExpress.Blazor;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Blazored.Toast.Services;
using System;
using System.Linq.Expressions;
using System.Threading.Tasks;
using LorraDex.BlazorPlate.Consumers.SellaFen.Discounts;
using LorraDex.BlazorPlate.Models.SellaFen;
using LorraDex.BlazorPlate.Providers;
using LorraDex.BlazorPlate.Pages.Modules.Shared;

namespace LorraDex.BlazorPlate.Pages.Modules.SellaFen.Components.Settings
{
    [Layout(typeof(SellaFenLayout))]
    public class DiscountsList : ComponentBase
    {
        [Inject] private IDiscountClient DiscountClient { get; set; }
        [Inject] private IToastService ToastService { get; set; }
        /// <summary>
        /// Handed to DevExpressCustomDataSource in OnInitialized rather than used directly here.
        /// </summary>
        [Inject] private IServiceProvider ServiceProvider { get; set; }

        /// <summary>
        /// Set each time the edit popup opens and read during rendering for its header and submit
        /// button.
        /// </summary>
        private string PopHeadText;
        private string PopButtonText;
        /// <summary>
        /// Model of the edit form and record targeted by delete; replaced with an empty Discount
        /// after each successful save or delete so the next create starts blank.
        /// </summary>
        private Discount Discount = new();

        /// <summary>
        /// Bound two-way to the edit popup's Visible parameter; the delete flag below works the
        /// same way for the delete popup.
        /// </summary>
        private bool CreateUpdateDiscountPopup { get; set; }
        private bool DeleteDiscountPop { get; set; }

        /// <summary>
        /// Filled by the reference capture in RenderGrid, so it is null until the first render; the
        /// save and delete handlers call Reload on it.
        /// </summary>
        private DxGrid DxGrid;

        /// <summary>
        /// Typed as object because it is only passed on as the grid's Data parameter; it stays null
        /// if creating the data source throws.
        /// </summary>
        private object Data;
        protected override void OnInitialized()
        {
            try
            {
                Data = new DevExpressCustomDataSource<Discount>(ServiceProvider).Load("Discount/GetDiscountListPagination");
            }
            catch (Exception exp)
            {
                // The component still renders; the grid just receives null data.
                ToastService.ShowError(exp.Message);
            }
        }

        /// <summary>
        /// The toolbar button calls this with no argument (create), while each row's edit button
        /// passes that row's item.
        /// </summary>
        private void CreateUpdateDiscount(Discount discount = null)
        {
            // Header and button texts depend only on whether an argument was passed, while the
            // model below depends on its Id.
            PopHeadText = discount == null ? "Opret rabat" : "Opdater rabat";
            PopButtonText = discount == null ? "Opret" : "Gem";
            if (discount?.Id > 0)
            {
                // A discount with Id 0 or less is treated as new, even if it was passed in, so the
                // form starts from an empty Discount instead. The form edits a copy, so the grid's
                // row keeps its values until a save reloads the grid.
                Discount = new Discount { Id = discount.Id, Name = discount.Name, Percentage = discount.Percentage, CreatedAt = discount.CreatedAt };
            }
            else
            {
                Discount = new Discount();
            }
            // Blazor re-renders after the event callback returns, which is when the popup appears
            // with the new model.
            CreateUpdateDiscountPopup = true;
        }

        /// <summary>
        /// Wired to the EditForm's OnValidSubmit, so it runs only after the DataAnnotations
        /// validation has passed.
        /// </summary>
        private async Task SaveDiscountDetails()
        {
            try
            {
                // Picks the call by Id: a copy of row 7 goes to UpdateDiscount, while a fresh
                // Discount with Id 0 goes to CreateDiscount.
                var response = (Discount != null && Discount.Id > 0) ? await DiscountClient.UpdateDiscount(Discount)
                    : await DiscountClient.CreateDiscount(Discount);
                if (response.Success)
                {
                    CreateUpdateDiscountPopup = false;
                    // Reloading makes the grid fetch rows again so the saved values replace the
                    // ones it still shows.
                    DxGrid.Reload();
                    Discount = new Discount();
                    ToastService.ShowSuccess("Rabatten er gemt");
                }
                else
                {
                    // The popup stays open with the entered values, so the user can correct them
                    // and submit again.
                    ToastService.ShowError(response.Message);
                }
            }
            catch (Exception ex)
            {
                ToastService.ShowError(ex.Message);
            }
        }

        /// <summary>
        /// Called from a row's delete button; it keeps the row's own item rather than a copy, and
        /// ids of 0 or less open nothing.
        /// </summary>
        private void DeleteDiscountPopup(Discount discount)
        {
            if (discount?.Id > 0)
            {
                Discount = discount;
                DeleteDiscountPop = true;
            }
        }

        /// <summary>
        /// Runs from the OK button; the Id check means an empty Discount (Id 0) sends no request
        /// and leaves the popup open.
        /// </summary>
        private async Task DeleteDiscount()
        {
            if (Discount?.Id > 0)
            {
                try
                {
                    var response = await DiscountClient.DeleteDiscount(Discount.Id);
                    if (response.Success)
                    {
                        DeleteDiscountPop = false;
                        DxGrid.Reload();
                        Discount = new Discount();
                        ToastService.ShowSuccess("Rabatten er slettet");
                    }
                    else
                    {
                        // Popup stays open and Discount still holds the row, so OK can be pressed
                        // again.
                        ToastService.ShowError(response.Message);
                    }
                }
                catch (Exception ex)
                {
                    ToastService.ShowError(ex.Message);
                }
            }
        }

        /// <summary>
        /// Only hides the popup; Discount keeps the row item until the next edit or delete sets it.
        /// </summary>
        private void CancelClick()
        {
            DeleteDiscountPop = false;
        }

        /// <summary>
        /// Call order sets DOM order, and each helper uses its own sequence range (0–6, 10–18,
        /// 20–24, 30–36) so sibling frames at this level never share numbers.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            RenderToolbar(builder);
            RenderGrid(builder);
            RenderEditPopup(builder);
            RenderDeletePopup(builder);
        }

        private void RenderToolbar(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "d-flex py-2");
            builder.OpenComponent<DxButton>(2);
            builder.AddAttribute(3, "Text", "Opret");
            // The parameterless lambda calls CreateUpdateDiscount with its default null, selecting
            // the create path.
            builder.AddAttribute(4, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => CreateUpdateDiscount()));
            builder.AddAttribute(5, "CssClass", "mx-2");
            builder.CloseComponent();
            builder.OpenComponent<MudBlazor.MudSpacer>(6);
            builder.CloseComponent();
            builder.CloseElement();
        }

        private void RenderGrid(RenderTreeBuilder builder)
        {
            builder.OpenComponent<DxGrid>(10);
            builder.AddAttribute(11, "Data", Data);
            builder.AddAttribute(12, "AllowSort", true);
            builder.AddAttribute(13, "PageSize", 10);
            builder.AddAttribute(14, "ShowSearchBox", true);
            // Search words are combined with OR, so typing two words matches rows containing
            // either of them.
            builder.AddAttribute(15, "SearchTextParseMode", GridSearchTextParseMode.GroupWordsByOr);
            builder.AddAttribute(16, "PagerVisible", true);
            builder.AddAttribute(17, "Columns", (RenderFragment)RenderGridColumns);
            // Runs on every render, so the field points at the current grid before any button
            // callback can reach Reload.
            builder.AddComponentReferenceCapture(18, grid => DxGrid = (DxGrid)grid);
            builder.CloseComponent();
        }

        /// <summary>
        /// A separate RenderFragment, so sequence numbers restart at 0 without clashing with
        /// RenderGrid's numbers.
        /// </summary>
        private void RenderGridColumns(RenderTreeBuilder builder)
        {
            builder.OpenComponent<DxGridDataColumn>(0);
            builder.AddAttribute(1, "FieldName", "Id");
            builder.AddAttribute(2, "Caption", "Id");
            builder.AddAttribute(3, "Width", "65px");
            builder.AddAttribute(4, "TextAlignment", GridTextAlignment.Left);
            builder.CloseComponent();

            builder.OpenComponent<DxGridDataColumn>(5);
            builder.AddAttribute(6, "FieldName", "Name");
            builder.AddAttribute(7, "Caption", "Beskrivelse");
            builder.CloseComponent();

            builder.OpenComponent<DxGridDataColumn>(8);
            builder.AddAttribute(9, "FieldName", "Percentage");
            builder.AddAttribute(10, "Caption", "Rabat %");
            builder.AddAttribute(11, "Width", "150px");
            builder.AddAttribute(12, "DisplayFormat", "");
            builder.AddAttribute(13, "TextAlignment", GridTextAlignment.Left);
            builder.CloseComponent();

            // Has no FieldName; it shows only the per-row action buttons from the template.
            builder.OpenComponent<DxGridDataColumn>(14);
            builder.AddAttribute(15, "Width", "120px");
            // The outer lambda receives the row context and returns a fragment whose builder
            // parameter, named actions, receives the buttons.
            builder.AddAttribute(16, "CellDisplayTemplate", (RenderFragment<GridDataColumnCellDisplayTemplateContext>)(context => actions => RenderRowActions(actions, context)));
            builder.CloseComponent();
        }

        private void RenderRowActions(RenderTreeBuilder builder, GridDataColumnCellDisplayTemplateContext context)
        {
            builder.OpenComponent<DxButton>(0);
            // DataItem is cast to Discount. This assumes the data source yields Discount items,
            // which matches DevExpressCustomDataSource<Discount>.
            builder.AddAttribute(1, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => CreateUpdateDiscount((Discount)context.DataItem)));
            builder.AddAttribute(2, "Text", "Rediger");
            builder.AddAttribute(3, "RenderStyle", ButtonRenderStyle.Primary);
            builder.AddAttribute(4, "RenderStyleMode", ButtonRenderStyleMode.Outline);
            builder.AddAttribute(5, "SizeMode", SizeMode.Small);
            builder.CloseComponent();

            builder.OpenComponent<DxButton>(6);
            // Same cast as the edit button; the delete popup then targets this exact row object.
            builder.AddAttribute(7, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => DeleteDiscountPopup((Discount)context.DataItem)));
            builder.AddAttribute(8, "Text", "Slet");
            builder.AddAttribute(9, "RenderStyle", ButtonRenderStyle.Danger);
            builder.AddAttribute(10, "RenderStyleMode", ButtonRenderStyleMode.Contained);
            builder.AddAttribute(11, "SizeMode", SizeMode.Small);
            builder.CloseComponent();
        }

        private void RenderEditPopup(RenderTreeBuilder builder)
        {
            builder.OpenComponent<DxPopup>(20);
            builder.AddAttribute(21, "HeaderText", PopHeadText);
            builder.AddAttribute(22, "Visible", CreateUpdateDiscountPopup);
            // Writes the flag back when the popup closes itself, for example from its header, so
            // the next render does not reopen it.
            builder.AddAttribute(23, "VisibleChanged", EventCallback.Factory.Create<bool>(this, visible => CreateUpdateDiscountPopup = visible));
            builder.AddAttribute(24, "ChildContent", (RenderFragment)RenderDiscountForm);
            builder.CloseComponent();
        }

        private void RenderDiscountForm(RenderTreeBuilder builder)
        {
            builder.OpenComponent<EditForm>(0);
            // Each open assigns a new Discount instance, and EditForm builds a fresh EditContext
            // when its Model reference changes, so old validation messages do not carry over.
            builder.AddAttribute(1, "Model", Discount);
            builder.AddAttribute(2, "OnValidSubmit", EventCallback.Factory.Create<EditContext>(this, SaveDiscountDetails));
            // The EditContext argument is ignored; the fields bind to the Discount field directly.
            builder.AddAttribute(3, "ChildContent", (RenderFragment<EditContext>)(editContext => RenderFormFields));
            builder.CloseComponent();
        }

        private void RenderFormFields(RenderTreeBuilder builder)
        {
            // Enables validation from Discount's data annotations; without it OnValidSubmit would
            // fire without any checks.
            builder.OpenComponent<DataAnnotationsValidator>(0);
            builder.CloseComponent();
            builder.OpenComponent<DxFormLayout>(1);
            builder.AddAttribute(2, "ChildContent", (RenderFragment)RenderFormItems);
            builder.CloseComponent();
        }

        private void RenderFormItems(RenderTreeBuilder builder)
        {
            builder.OpenComponent<DxFormLayoutItem>(0);
            builder.AddAttribute(1, "Caption", "Beskrivelse:");
            builder.AddAttribute(2, "ColSpanSm", 12);
            // The item's context argument is unused; each editor reads and writes the shared
            // Discount.
            builder.AddAttribute(3, "ChildContent", (RenderFragment<object>)(context => RenderNameEditor));
            builder.CloseComponent();

            builder.OpenComponent<DxFormLayoutItem>(4);
            builder.AddAttribute(5, "Caption", "Rabat %:");
            builder.AddAttribute(6, "ColSpanSm", 12);
            builder.AddAttribute(7, "ChildContent", (RenderFragment<object>)(context => RenderPercentageEditor));
            builder.CloseComponent();

            builder.OpenComponent<DxFormLayoutItem>(8);
            builder.AddAttribute(9, "ColSpanSm", 2);
            builder.AddAttribute(10, "ChildContent", (RenderFragment<object>)(context => RenderSubmitButton));
            builder.CloseComponent();
        }

        private void RenderNameEditor(RenderTreeBuilder builder)
        {
            builder.OpenComponent<DxTextBox>(0);
            builder.AddAttribute(1, "Text", Discount.Name);
            builder.AddAttribute(2, "TextChanged", EventCallback.Factory.Create<string>(this, text => Discount.Name = text));
            // The expression identifies the field in the EditContext so the editor and the
            // ValidationMessage below refer to the same property.
            builder.AddAttribute(3, "TextExpression", (Expression<Func<string>>)(() => Discount.Name));
            builder.CloseComponent();
            builder.OpenComponent<ValidationMessage<string>>(4);
            builder.AddAttribute(5, "For", (Expression<Func<string>>)(() => Discount.Name));
            builder.CloseComponent();
        }

        private void RenderPercentageEditor(RenderTreeBuilder builder)
        {
            builder.OpenComponent<DxSpinEdit<double>>(0);
            builder.AddAttribute(1, "Mask", NumericMask.RealNumber);
            // Only an upper bound is set here; nothing in this method limits the lower end.
            builder.AddAttribute(2, "MaxValue", 100d);
            // Shows two decimals, so 12.5 displays as 12.50 in the current culture's format.
            builder.AddAttribute(3, "DisplayFormat", "N2");
            builder.AddAttribute(4, "Value", Discount.Percentage);
            builder.AddAttribute(5, "ValueChanged", EventCallback.Factory.Create<double>(this, percentage => Discount.Percentage = percentage));
            builder.AddAttribute(6, "ValueExpression", (Expression<Func<double>>)(() => Discount.Percentage));
            builder.CloseComponent();
            builder.OpenComponent<ValidationMessage<double>>(7);
            builder.AddAttribute(8, "For", (Expression<Func<double>>)(() => Discount.Percentage));
            builder.CloseComponent();
        }

        private void RenderSubmitButton(RenderTreeBuilder builder)
        {
            builder.OpenComponent<DxButton>(0);
            builder.AddAttribute(1, "RenderStyle", ButtonRenderStyle.Primary);
            builder.AddAttribute(2, "RenderStyleMode", ButtonRenderStyleMode.Contained);
            // Submitting the enclosing EditForm triggers validation and then SaveDiscountDetails,
            // so the button needs no click handler of its own.
            builder.AddAttribute(3, "SubmitFormOnClick", true);
            builder.AddAttribute(4, "Text", PopButtonText);
            builder.AddAttribute(5, "SizeMode", SizeMode.Medium);
            builder.CloseComponent();
        }

        private void RenderDeletePopup(RenderTreeBuilder builder)
        {
            builder.OpenComponent<DxPopup>(30);
            builder.AddAttribute(31, "ShowFooter", true);
            builder.AddAttribute(32, "HeaderText", "Slet Rabat");
            builder.AddAttribute(33, "BodyText", " Er du sikker på du vil slette?");
            builder.AddAttribute(34, "Visible", DeleteDiscountPop);
            builder.AddAttribute(35, "VisibleChanged", EventCallback.Factory.Create<bool>(this, visible => DeleteDiscountPop = visible));
            // The footer template ignores the popup info and renders fixed OK and back buttons.
            builder.AddAttribute(36, "FooterContentTemplate", (RenderFragment<IPopupElementInfo>)(context => RenderDeleteFooter));
            builder.CloseComponent();
        }

        private void RenderDeleteFooter(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "popup-demo-events-footer");

            builder.OpenComponent<DxButton>(2);
            builder.AddAttribute(3, "CssClass", "popup-demo-events-button ms-2");
            builder.AddAttribute(4, "RenderStyle", ButtonRenderStyle.Primary);
            builder.AddAttribute(5, "Text", "OK");
            // Uses the DevExpress Click parameter rather than the raw onclick attribute used by
            // the other buttons.
            builder.AddAttribute(6, "Click", EventCallback.Factory.Create<MouseEventArgs>(this, DeleteDiscount));
            builder.CloseComponent();

            builder.OpenComponent<DxButton>(7);
            builder.AddAttribute(8, "CssClass", "popup-demo-events-button ms-2");
            builder.AddAttribute(9, "RenderStyle", ButtonRenderStyle.Secondary);
            builder.AddAttribute(10, "Text", "Tilbage");
            // Tilbage cancels the delete and sends no request.
            builder.AddAttribute(11, "Click", EventCallback.Factory.Create<MouseEventArgs>(this, CancelClick));
            builder.CloseComponent();

            builder.CloseElement();
        }
    }
}

/*
 * Shows a dialog where the user fills in a ReferenceItemForAdd through three text fields checked
 * by FluentValidation, then hands the item back to whoever opened the dialog. The render tree is
 * built by hand. An EditForm wraps a MudDialog whose content holds the validator, the fields, a
 * Save submit button and a validation summary that stays open, and a Cancel button follows the
 * form. A valid submit runs SubmitForm, which gives the item a new id and closes the dialog with
 * the item as an Ok result. Cancel closes the dialog with a cancelled result. Both depend on the
 * cascaded dialog instance.
 */
using System;
using System.Linq.Expressions;
using Blazored.FluentValidation;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using MudBlazor;
using LorraDex.AppResources;
using LorraDex.BlazorPlate.Features.POC.Applicants.Commands.CreateApplicant;

namespace LorraDex.BlazorPlate.Pages.POC.Army
{
    /// <summary>
    /// Dialog for adding a reference to an applicant
    /// </summary>
    public class AddApplicantReferenceFormDialog : ComponentBase
    {

        #region Parameters

        /// <summary>
        /// Defaults to a new instance so the form always has a model. If a caller passes its own
        /// object, the text fields change that object directly.
        /// </summary>
        [Parameter]
        public ReferenceItemForAdd ReferenceItemForAdd { get; set; } = new ReferenceItemForAdd();

        #endregion

        #region Cascading Parameters

        /// <summary>
        /// The dialog host supplies this when the component is shown as a dialog. SubmitForm and
        /// Cancel both call through it, so the component must be opened as a dialog.
        /// </summary>
        [CascadingParameter]
        private MudDialogInstance MudDialog { get; set; }

        #endregion

        /// <summary>
        /// EditForm calls this only through OnValidSubmit, so the model has already passed
        /// validation. The same model object the fields edited becomes the result data.
        /// </summary>
        private void SubmitForm()
        {
            // The id is set at submit time, so each successful submit stamps a new GUID string and
            // overwrites any id the caller put on the passed-in item.
            ReferenceItemForAdd.Id = Guid.NewGuid().ToString();
            MudDialog.Close(DialogResult.Ok(ReferenceItemForAdd));
        }

        #region Methods

        /// <summary>
        /// Closes the dialog without result data, and the model's edits are not returned.
        /// </summary>
        private void Cancel() => MudDialog.Cancel();

        #endregion

        #region Rendering

        private const string GroupsIcon = Icons.Material.Filled.Groups;

        /// <summary>
        /// Sequence numbers are fixed literals so Blazor's diff can match frames between renders.
        /// Gaps such as 12, 18 and 29 do no harm. New frames need their own constant numbers, not
        /// computed ones.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenComponent<EditForm>(0);
            builder.AddAttribute(1, "Model", ReferenceItemForAdd);
            // The Create<EditContext> overload takes a parameterless method here, so the
            // EditContext argument is dropped.
            builder.AddAttribute(2, "OnValidSubmit", EventCallback.Factory.Create<EditContext>(this, SubmitForm));
            // EditForm's child content is typed on EditContext. This lambda ignores the context,
            // because the validator and the summary read the EditContext that EditForm cascades.
            builder.AddAttribute(3, "ChildContent", (RenderFragment<EditContext>)(context => formBuilder =>
            {
                // The type is fully qualified because this class's MudDialog property would
                // otherwise hide the MudBlazor component type.
                formBuilder.OpenComponent<MudBlazor.MudDialog>(4);
                formBuilder.AddAttribute(5, "TitleContent", (RenderFragment)(titleBuilder =>
                {
                    titleBuilder.OpenComponent<MudText>(6);
                    titleBuilder.AddAttribute(7, "Typo", Typo.h6);
                    titleBuilder.AddAttribute(8, "ChildContent", (RenderFragment)(textBuilder =>
                    {
                        textBuilder.OpenComponent<MudIcon>(9);
                        textBuilder.AddAttribute(10, "Icon", GroupsIcon);
                        textBuilder.AddAttribute(11, "Class", "mr-3 mb-n1");
                        textBuilder.CloseComponent();
                        textBuilder.AddContent(13, Resource.Add_Reference);
                    }));
                    titleBuilder.CloseComponent();
                }));
                formBuilder.AddAttribute(14, "DialogContent", (RenderFragment)(contentBuilder =>
                {
                    contentBuilder.OpenComponent<MudContainer>(15);
                    contentBuilder.AddAttribute(16, "ChildContent", (RenderFragment)(containerBuilder =>
                    {
                        // Adds no markup. It connects FluentValidation rules to the cascaded
                        // EditContext, so it must stay inside the EditForm.
                        containerBuilder.OpenComponent<FluentValidationValidator>(17);
                        containerBuilder.CloseComponent();

                        containerBuilder.OpenComponent<MudCard>(19);
                        containerBuilder.AddAttribute(20, "ChildContent", (RenderFragment)(cardBuilder =>
                        {
                            cardBuilder.OpenComponent<MudCardContent>(21);
                            cardBuilder.AddAttribute(22, "ChildContent", (RenderFragment)(fieldsBuilder =>
                            {
                                fieldsBuilder.OpenComponent<MudTextField<string>>(23);
                                fieldsBuilder.AddAttribute(24, "Label", Resource.First_Name);
                                fieldsBuilder.AddAttribute(25, "Variant", Variant.Outlined);
                                // The For expression ties the field to the model property so that
                                // property's validation messages appear under this field. Value
                                // plus ValueChanged give two-way binding, writing each committed
                                // value straight into the model.
                                fieldsBuilder.AddAttribute(26, "For", (Expression<Func<string>>)(() => ReferenceItemForAdd.Name));
                                fieldsBuilder.AddAttribute(27, "Value", ReferenceItemForAdd.Name);
                                fieldsBuilder.AddAttribute(28, "ValueChanged", EventCallback.Factory.Create<string>(this, (string value) => ReferenceItemForAdd.Name = value));
                                fieldsBuilder.CloseComponent();

                                fieldsBuilder.OpenComponent<MudTextField<string>>(30);
                                fieldsBuilder.AddAttribute(31, "Label", Resource.Job_Title);
                                fieldsBuilder.AddAttribute(32, "Variant", Variant.Outlined);
                                // Same binding pattern as above. Each field needs its own For
                                // lambda so its messages stay separate.
                                fieldsBuilder.AddAttribute(33, "For", (Expression<Func<string>>)(() => ReferenceItemForAdd.JobTitle));
                                fieldsBuilder.AddAttribute(34, "Value", ReferenceItemForAdd.JobTitle);
                                fieldsBuilder.AddAttribute(35, "ValueChanged", EventCallback.Factory.Create<string>(this, (string value) => ReferenceItemForAdd.JobTitle = value));
                                fieldsBuilder.CloseComponent();

                                fieldsBuilder.OpenComponent<MudTextField<string>>(37);
                                fieldsBuilder.AddAttribute(38, "Label", Resource.Phone_Number);
                                fieldsBuilder.AddAttribute(39, "Variant", Variant.Outlined);
                                // Same pattern for the phone value, which is kept as a plain
                                // string.
                                fieldsBuilder.AddAttribute(40, "For", (Expression<Func<string>>)(() => ReferenceItemForAdd.Phone));
                                fieldsBuilder.AddAttribute(41, "Value", ReferenceItemForAdd.Phone);
                                fieldsBuilder.AddAttribute(42, "ValueChanged", EventCallback.Factory.Create<string>(this, (string value) => ReferenceItemForAdd.Phone = value));
                                fieldsBuilder.CloseComponent();
                            }));
                            cardBuilder.CloseComponent();

                            cardBuilder.OpenComponent<MudCardActions>(44);
                            cardBuilder.AddAttribute(45, "Class", "pb-4 pl-4");
                            cardBuilder.AddAttribute(46, "ChildContent", (RenderFragment)(actionsBuilder =>
                            {
                                actionsBuilder.OpenComponent<MudButton>(47);
                                // A submit-type button makes EditForm validate first. SubmitForm
                                // runs only if validation succeeds, and otherwise the summary
                                // below fills with the errors.
                                actionsBuilder.AddAttribute(48, "ButtonType", ButtonType.Submit);
                                actionsBuilder.AddAttribute(49, "Variant", Variant.Filled);
                                actionsBuilder.AddAttribute(50, "Color", Color.Primary);
                                actionsBuilder.AddAttribute(51, "FullWidth", true);
                                actionsBuilder.AddAttribute(52, "ChildContent", (RenderFragment)(buttonBuilder =>
                                    buttonBuilder.AddContent(53, Resource.Save)));
                                actionsBuilder.CloseComponent();
                            }));
                            cardBuilder.CloseComponent();

                            cardBuilder.OpenComponent<MudDivider>(55);
                            cardBuilder.CloseComponent();

                            cardBuilder.OpenComponent<MudExpansionPanels>(57);
                            cardBuilder.AddAttribute(58, "ChildContent", (RenderFragment)(panelsBuilder =>
                            {
                                panelsBuilder.OpenComponent<MudExpansionPanel>(59);
                                panelsBuilder.AddAttribute(60, "Text", Resource.Validation_Summary);
                                // Expanded, Disabled and HideIcon together keep the panel open for
                                // good, so the user cannot collapse the error list.
                                panelsBuilder.AddAttribute(61, "Expanded", true);
                                panelsBuilder.AddAttribute(62, "Disabled", true);
                                panelsBuilder.AddAttribute(63, "HideIcon", true);
                                panelsBuilder.AddAttribute(64, "ChildContent", (RenderFragment)(panelBuilder =>
                                {
                                    panelBuilder.OpenComponent<MudText>(65);
                                    panelBuilder.AddAttribute(66, "Color", Color.Error);
                                    panelBuilder.AddAttribute(67, "ChildContent", (RenderFragment)(summaryBuilder =>
                                    {
                                        // Lists every message held by the cascaded EditContext. It
                                        // stays empty until a submit or a field change runs
                                        // validation.
                                        summaryBuilder.OpenComponent<ValidationSummary>(68);
                                        summaryBuilder.CloseComponent();
                                    }));
                                    panelBuilder.CloseComponent();
                                }));
                                panelsBuilder.CloseComponent();
                            }));
                            cardBuilder.CloseComponent();
                        }));
                        containerBuilder.CloseComponent();
                    }));
                    contentBuilder.CloseComponent();
                }));
                formBuilder.CloseComponent();
            }));
            builder.CloseComponent();

            // This button is a sibling placed after the EditForm, not inside it, so it can never
            // submit the form. ButtonType.Button also stops it from acting as a submit.
            builder.OpenComponent<MudButton>(70);
            builder.AddAttribute(71, "ButtonType", ButtonType.Button);
            // Cancel runs without validation, so the user can leave the dialog even when the
            // fields are invalid.
            builder.AddAttribute(72, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, Cancel));
            builder.AddAttribute(73, "Variant", Variant.Filled);
            builder.AddAttribute(74, "Color", Color.Default);
            builder.AddAttribute(75, "FullWidth", true);
            builder.AddAttribute(76, "ChildContent", (RenderFragment)(buttonBuilder =>
                buttonBuilder.AddContent(77, Resource.Cancel)));
            builder.CloseComponent();
        }

        #endregion

    }
}

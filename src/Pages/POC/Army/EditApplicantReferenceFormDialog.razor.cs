/*
 * A MudBlazor dialog that edits a reference's name, job title and phone number inside an EditForm,
 * built by hand in BuildRenderTree. The three text fields write straight into the
 * ReferenceItemForEdit instance through their ValueChanged callbacks, so edits land on the object
 * the caller passed in. FluentValidationValidator checks that model on submit, and only a valid
 * submit reaches SubmitForm, which closes the cascaded dialog with the model as its Ok result. The
 * Cancel button sits outside the form and cancels the dialog without validating.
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
using LorraDex.BlazorPlate.Features.POC.Applicants.Commands.UpdateApplicant;
using static LorraDex.AppResources.Resource;

namespace LorraDex.BlazorPlate.Pages.POC.Army
{
    public class EditApplicantReferenceFormDialog : ComponentBase
    {
        /// <summary>
        /// Shown before the title text in the dialog header.
        /// </summary>
        private const string ReferenceIcon = Icons.Material.Filled.Groups;

        /// <summary>
        /// Supplied by the enclosing dialog; if the component is rendered outside one it stays
        /// null, and both SubmitForm and Cancel would throw.
        /// </summary>
        [CascadingParameter]
        private MudDialogInstance MudDialog { get; set; }

        /// <summary>
        /// Defaults to a new instance so EditForm always has a Model, even when the caller supplies
        /// none.
        /// </summary>
        [Parameter] 
        public ReferenceItemForEdit ReferenceItemForEdit { get; set; } = new();

        /// <summary>
        /// Reached only through OnValidSubmit, so the caller receives the model only after every
        /// validation rule has passed.
        /// </summary>
        private void SubmitForm()
        {
            MudDialog.Close(DialogResult.Ok(ReferenceItemForEdit));
        }

        private void Cancel() => MudDialog.Cancel();

        /// <summary>
        /// Each sequence number marks a fixed source position for the renderer's diffing. They must
        /// stay constant and increasing within each builder, but gaps (18, 54, 56, 69) are
        /// harmless.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenComponent<EditForm>(0);
            builder.AddAttribute(1, "Model", ReferenceItemForEdit);
            // EditForm runs validation on submit and invokes this callback only when the
            // EditContext reports no errors.
            builder.AddAttribute(2, "OnValidSubmit", EventCallback.Factory.Create<EditContext>(this, SubmitForm));
            // The EditContext argument is unused here. The validator and summary below pick it up
            // as a cascading value instead.
            builder.AddAttribute(3, "ChildContent", (RenderFragment<EditContext>)(context => form =>
            {
                form.OpenComponent<MudBlazor.MudDialog>(4);
                form.AddAttribute(5, "TitleContent", (RenderFragment)(title =>
                {
                    title.OpenComponent<MudText>(6);
                    title.AddAttribute(7, "Typo", Typo.h6);
                    title.AddAttribute(8, "ChildContent", (RenderFragment)(text =>
                    {
                        text.OpenComponent<MudIcon>(9);
                        text.AddAttribute(10, "Icon", ReferenceIcon);
                        text.AddAttribute(11, "Class", "mr-3 mb-n1");
                        text.CloseComponent();
                        text.AddMarkupContent(12, " ");
                        text.AddContent(13, Edit_Reference);
                    }));
                    title.CloseComponent();
                }));
                form.AddAttribute(14, "DialogContent", (RenderFragment)(content =>
                {
                    content.OpenComponent<MudContainer>(15);
                    content.AddAttribute(16, "ChildContent", (RenderFragment)(container =>
                    {
                        // Must sit inside the EditForm, because it hooks FluentValidation into the
                        // EditContext cascaded from there.
                        container.OpenComponent<FluentValidationValidator>(17);
                        container.CloseComponent();
                        container.OpenComponent<MudCard>(19);
                        container.AddAttribute(20, "ChildContent", (RenderFragment)(card =>
                        {
                            card.OpenComponent<MudCardContent>(21);
                            card.AddAttribute(22, "ChildContent", (RenderFragment)(fields =>
                            {
                                // Each call consumes sequence through sequence+5, so the fields
                                // use 23–28, 30–35 and 37–42. The card actions therefore start at
                                // 44, and a new field needs its own unused block.
                                AddTextField(fields, 23, First_Name, () => ReferenceItemForEdit.Name, ReferenceItemForEdit.Name, value => ReferenceItemForEdit.Name = value);
                                AddTextField(fields, 30, Job_Title, () => ReferenceItemForEdit.JobTitle, ReferenceItemForEdit.JobTitle, value => ReferenceItemForEdit.JobTitle = value);
                                AddTextField(fields, 37, Phone_Number, () => ReferenceItemForEdit.Phone, ReferenceItemForEdit.Phone, value => ReferenceItemForEdit.Phone = value);
                            }));
                            card.CloseComponent();

                            card.OpenComponent<MudCardActions>(44);
                            card.AddAttribute(45, "Class", "pb-4 pl-4");
                            card.AddAttribute(46, "ChildContent", (RenderFragment)(actions =>
                            {
                                actions.OpenComponent<MudButton>(47);
                                // A submit-type button inside the form triggers validation and
                                // then OnValidSubmit.
                                actions.AddAttribute(48, "ButtonType", ButtonType.Submit);
                                actions.AddAttribute(49, "Variant", Variant.Filled);
                                actions.AddAttribute(50, "Color", Color.Primary);
                                actions.AddAttribute(51, "FullWidth", true);
                                actions.AddAttribute(52, "ChildContent", (RenderFragment)(button => button.AddContent(53, Save)));
                                actions.CloseComponent();
                            }));
                            card.CloseComponent();

                            card.OpenComponent<MudDivider>(55);
                            card.CloseComponent();

                            card.OpenComponent<MudExpansionPanels>(57);
                            card.AddAttribute(58, "ChildContent", (RenderFragment)(panels =>
                            {
                                panels.OpenComponent<MudExpansionPanel>(59);
                                // Expanded together with Disabled keeps the summary permanently
                                // open, so the user cannot collapse the error list.
                                panels.AddAttribute(60, "Text", Validation_Summary);
                                panels.AddAttribute(61, "Expanded", true);
                                panels.AddAttribute(62, "Disabled", true);
                                panels.AddAttribute(63, "HideIcon", true);
                                panels.AddAttribute(64, "ChildContent", (RenderFragment)(panel =>
                                {
                                    panel.OpenComponent<MudText>(65);
                                    panel.AddAttribute(66, "Color", Color.Error);
                                    panel.AddAttribute(67, "ChildContent", (RenderFragment)(summary =>
                                    {
                                        // Lists every message currently held by the cascaded
                                        // EditContext.
                                        summary.OpenComponent<ValidationSummary>(68);
                                        summary.CloseComponent();
                                    }));
                                    panel.CloseComponent();
                                }));
                                panels.CloseComponent();
                            }));
                            card.CloseComponent();
                        }));
                        container.CloseComponent();
                    }));
                    content.CloseComponent();
                }));
                form.CloseComponent();
            }));
            builder.CloseComponent();

            // Rendered after the EditForm rather than inside it, and typed Button, so a click
            // never submits or validates the form.
            builder.OpenComponent<MudButton>(70);
            builder.AddAttribute(71, "ButtonType", ButtonType.Button);
            builder.AddAttribute(72, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, Cancel));
            builder.AddAttribute(73, "Variant", Variant.Filled);
            builder.AddAttribute(74, "Color", Color.Default);
            builder.AddAttribute(75, "FullWidth", true);
            builder.AddAttribute(76, "ChildContent", (RenderFragment)(button => button.AddContent(77, Resource.Cancel)));
            builder.CloseComponent();
        }

        /// <summary>
        /// Wires a MudTextField with manual two-way binding: Value shows the model value captured
        /// at render time, and ValueChanged pushes edits back through setValue. The For expression
        /// lets the field find and show its own validation messages.
        /// </summary>
        private void AddTextField(RenderTreeBuilder builder, int sequence, string label, Expression<Func<string>> forField, string value, Action<string> setValue)
        {
            builder.OpenComponent<MudTextField<string>>(sequence);
            builder.AddAttribute(sequence + 1, "Label", label);
            builder.AddAttribute(sequence + 2, "Variant", Variant.Outlined);
            builder.AddAttribute(sequence + 3, "For", forField);
            builder.AddAttribute(sequence + 4, "Value", value);
            // Because the callback's receiver is this component, each change also re-renders the
            // dialog, so Value reflects the new text on the next render.
            builder.AddAttribute(sequence + 5, "ValueChanged", EventCallback.Factory.Create<string>(this, setValue));
            builder.CloseComponent();
        }
    }
}

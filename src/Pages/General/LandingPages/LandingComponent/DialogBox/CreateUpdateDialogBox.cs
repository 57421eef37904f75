/*
 * Renders a dialog form for editing one landing page and saves it through the landing client. The
 * caller passes in a LandingPage. The two text fields write PageUrl and PageDescription straight
 * onto that object as the user types. Submit validates the captured form and then picks update or
 * create by Id. A successful save closes the dialog with an Ok result, a failed save keeps it open
 * with the server message, and the cancel button closes it as canceled.
 */
using System;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Routing;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.AspNetCore.Components.Web.Virtualization;
using Microsoft.AspNetCore.Components.WebAssembly.Http;
using Microsoft.JSInterop;
using LorraDex.BlazorPlate;
using LorraDex.BlazorPlate.Shared;
using MudBlazor;
using LorraDex.BlazorPlate.Contracts.Consumers.General.Landings;
using LorraDex.BlazorPlate.Models;
using LorraDex.BlazorPlate.Models.General;
namespace LorraDex.BlazorPlate.Pages.General.LandingPages.LandingComponent.DialogBox
{
    public class CreateUpdateDialogBox : ComponentBase
    {
        /// <summary>
        /// Set by the component reference capture on the MudForm during rendering; Submit validates
        /// through it, so it exists only once the dialog has rendered.
        /// </summary>
        private MudForm form;
        /// <summary>
        /// Cascaded from the enclosing dialog and used to close it either with an Ok result or as
        /// canceled.
        /// </summary>
        [CascadingParameter]
        MudDialogInstance MudDialog { get; set; }

        /// <summary>
        /// Set from the caller's DialogParameters under the key "LandingPages"; the form edits this
        /// object in place.
        /// </summary>
        [Parameter]
        public LandingPage LandingPages { get; set; }
        [Inject]
        private ILandingClient LandingClient { get; set; }
        [Inject]
        private ISnackbar Snackbar { get; set; }

        /// <summary>
        /// Validation runs first, so empty required fields stop the server call; an invalid form
        /// sends nothing and leaves the dialog open showing the field errors.
        /// </summary>
        protected async Task Submit()
        {
            ResponseModel<LandingPage> apiResponse = new ResponseModel<LandingPage>();
            await form.Validate();
            if (form.IsValid)
            {
                // Any Id above 0 is updated as an existing page, while 0 or below takes the create
                // path; for example, Id 7 updates and Id 0 creates.
                if (this.LandingPages.Id > 0)
                    apiResponse = await LandingClient.UpdateLandingPage(this.LandingPages);
                else
                {
                    // Only new pages get a creation time, read from the local clock; updates keep
                    // the Created value the object already holds.
                    this.LandingPages.Created = System.DateTime.Now;
                    apiResponse = await LandingClient.CreateLandingPage(this.LandingPages);
                }
                // Only success closes the dialog with Ok(true), which the caller treats as not
                // canceled and answers by reloading its list; on failure the input stays open for
                // another try.
                if (apiResponse.Success)
                    MudDialog.Close(DialogResult.Ok(true));
                else
                    Snackbar.Add(apiResponse.Message, Severity.Error);

            }
        }
        /// <summary>
        /// Closes the dialog as canceled, so the caller skips its reload and success message.
        /// </summary>
        void Cancel() => MudDialog.Cancel();

        /// <summary>
        /// Builds a MudDialog holding a form with two required text fields, plus the cancel and
        /// save buttons. The sequence numbers are fixed literals the renderer uses to match
        /// elements between renders, so they must stay constant and unique within each builder.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenComponent<MudBlazor.MudDialog>(0);
            builder.AddAttribute(1, "DialogContent", (RenderFragment)(content =>
            {
                content.OpenComponent<MudGrid>(2);
                content.AddAttribute(3, "ChildContent", (RenderFragment)(grid =>
                {
                    grid.OpenComponent<MudItem>(4);
                    grid.AddAttribute(5, "xs", 12);
                    grid.AddAttribute(6, "Style", "width:60vh");
                    grid.AddAttribute(7, "ChildContent", (RenderFragment)(item =>
                    {
                        item.OpenComponent<MudPaper>(8);
                        item.AddAttribute(9, "Class", "pa-4");
                        item.AddAttribute(10, "ChildContent", (RenderFragment)(paper =>
                        {
                            paper.OpenComponent<MudForm>(11);
                            paper.AddAttribute(12, "ChildContent", (RenderFragment)(formContent =>
                            {
                                formContent.OpenComponent<MudItem>(13);
                                formContent.AddAttribute(14, "xs", 12);
                                formContent.AddAttribute(15, "Class", "d-flex");
                                formContent.AddAttribute(16, "ChildContent", (RenderFragment)(field =>
                                {
                                    field.OpenComponent<MudTextField<string>>(17);
                                    field.AddAttribute(18, "Required", true);
                                    field.AddAttribute(19, "Label", "Side Url");
                                    field.AddAttribute(20, "Variant", Variant.Text);
                                    // Value and ValueChanged make a two-way binding: the field
                                    // shows PageUrl and each edit writes the new text back onto
                                    // the parameter object.
                                    field.AddAttribute(21, "Value", this.LandingPages.PageUrl);
                                    field.AddAttribute(22, "ValueChanged", EventCallback.Factory.Create<string>(this, value => this.LandingPages.PageUrl = value));
                                    field.CloseComponent();
                                }));
                                formContent.CloseComponent();
                                formContent.OpenComponent<MudItem>(24);
                                formContent.AddAttribute(25, "xs", 12);
                                formContent.AddAttribute(26, "Class", "d-flex");
                                formContent.AddAttribute(27, "ChildContent", (RenderFragment)(field =>
                                {
                                    field.OpenComponent<MudTextField<string>>(28);
                                    field.AddAttribute(29, "Required", true);
                                    field.AddAttribute(30, "Label", "Description");
                                    field.AddAttribute(31, "Variant", Variant.Text);
                                    field.AddAttribute(32, "Value", this.LandingPages.PageDescription);
                                    field.AddAttribute(33, "ValueChanged", EventCallback.Factory.Create<string>(this, value => this.LandingPages.PageDescription = value));
                                    field.CloseComponent();
                                }));
                                formContent.CloseComponent();
                            }));
                            // Stores the rendered MudForm in the form field, which Submit needs
                            // for validation.
                            paper.AddComponentReferenceCapture(34, value => form = (MudForm)value);
                            paper.CloseComponent();
                        }));
                        item.CloseComponent();
                    }));
                    grid.CloseComponent();
                }));
                content.CloseComponent();
            }));
            builder.AddAttribute(35, "DialogActions", (RenderFragment)(actions =>
            {
                actions.OpenComponent<MudButton>(36);
                actions.AddAttribute(37, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, Cancel));
                actions.AddAttribute(38, "ChildContent", (RenderFragment)(button => button.AddContent(39, "Tilbage")));
                actions.CloseComponent();
                actions.OpenComponent<MudButton>(41);
                actions.AddAttribute(42, "Color", Color.Primary);
                actions.AddAttribute(43, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, Submit));
                actions.AddAttribute(44, "ChildContent", (RenderFragment)(button => button.AddContent(45, "Gem")));
                actions.CloseComponent();
            }));
            builder.CloseComponent();
        }
    }
}

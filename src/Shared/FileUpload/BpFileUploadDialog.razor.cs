/*
 * Renders a file-rename dialog by building MudBlazor components directly into the render tree. The
 * tree holds a title, a text field bound two-way to FileName, an info alert, and Submit and Cancel
 * buttons. Submit closes the hosting dialog with the current FileName as an Ok result. Cancel
 * shows a snackbar notice and then cancels the dialog. Both handlers go through the cascaded
 * MudDialogInstance, so the component only works when rendered inside a MudBlazor dialog host.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using MudBlazor;
using LorraDex.AppResources;

namespace LorraDex.BlazorPlate.Shared.FileUpload;
    public class BpFileUploadDialog : ComponentBase
    {
        /// <summary>
        /// Initial name passed in by whoever opens the dialog; the text field overwrites it on each
        /// edit, and the submit handler returns it.
        /// </summary>
        [Parameter]
        public string FileName { get; set; }

        [Inject]
        ISnackbar Snackbar { get; set; }

        /// <summary>
        /// Supplied by the dialog host; if the component is rendered outside one, this stays null
        /// and both button handlers would throw.
        /// </summary>
        [CascadingParameter]
        MudDialogInstance MudDialog { get; set; }


        void RenameFile()
        {
            // Returns the name as it stands, so an untouched field hands back the original name
            // unchanged.
            MudDialog.Close(DialogResult.Ok(FileName));
        }

        void Cancel()
        {
            // The notice is shown before the cancel, and the caller's result is marked cancelled
            // with no file name.
            Snackbar.Add(Resource.File_upload_has_been_cancelled, Severity.Success);
            MudDialog.Cancel();
        }

        /// <summary>
        /// Sequence numbers are fixed literals, unique across the nested fragments, so the renderer
        /// can diff successive renders; inserting a component means picking unused numbers rather
        /// than reusing existing ones.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenComponent<MudDialog>(0);
            builder.AddAttribute(1, "TitleContent", (RenderFragment)(title =>
            {
                title.OpenComponent<MudText>(2);
                title.AddAttribute(3, "Typo", Typo.h6);
                title.AddAttribute(4, "ChildContent", (RenderFragment)(text =>
                {
                    text.OpenComponent<MudIcon>(5);
                    text.AddAttribute(6, "Icon", Icons.Material.Filled.DeleteForever);
                    text.AddAttribute(7, "Class", "mr-3 mb-n1");
                    text.CloseComponent();
                    text.AddMarkupContent(8, "\r\n            ");
                    text.AddContent(9, Resource.File_Rename);
                }));
                title.CloseComponent();
            }));
            builder.AddAttribute(10, "DialogContent", (RenderFragment)(content =>
            {
                content.OpenComponent<MudTextField<string>>(11);
                content.AddAttribute(12, "Label", Resource.File_Name);
                content.AddAttribute(13, "Variant", Variant.Outlined);
                // The expression points the field at the FileName property.
                content.AddAttribute(14, "For", (System.Linq.Expressions.Expression<System.Func<string>>)(() => FileName));
                content.AddAttribute(15, "Value", FileName);
                // Each edit writes back to FileName; because the callback targets this component,
                // the component re-renders and Value shows the new text.
                content.AddAttribute(16, "ValueChanged", EventCallback.Factory.Create<string>(this, value => FileName = value));
                content.CloseComponent();
                content.AddMarkupContent(17, "\r\n\r\n        ");
                content.OpenComponent<MudAlert>(18);
                content.AddAttribute(19, "Severity", Severity.Info);
                content.AddAttribute(20, "ChildContent", (RenderFragment)(alert =>
                {
                    alert.AddContent(21, Resource.Please_provide_new_name_for_the_file_or_leave_it_as_is);
                }));
                content.CloseComponent();
            }));
            builder.AddAttribute(22, "DialogActions", (RenderFragment)(actions =>
            {
                actions.OpenComponent<MudButton>(23);
                actions.AddAttribute(24, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, RenameFile));
                // Both buttons float right, so Submit, emitted first, sits rightmost and Cancel
                // lands to its left.
                actions.AddAttribute(25, "Style", "float: right");
                actions.AddAttribute(26, "Variant", Variant.Filled);
                actions.AddAttribute(27, "Color", Color.Primary);
                actions.AddAttribute(28, "ChildContent", (RenderFragment)(button =>
                {
                    button.AddContent(29, Resource.Submit);
                }));
                actions.CloseComponent();
                actions.AddMarkupContent(30, "\r\n        ");
                actions.OpenComponent<MudButton>(31);
                actions.AddAttribute(32, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, Cancel));
                actions.AddAttribute(33, "Color", Color.Default);
                actions.AddAttribute(34, "Style", "float: right");
                // This right margin spaces Cancel away from the Submit button beside it.
                actions.AddAttribute(35, "Class", "mr-3");
                actions.AddAttribute(36, "Variant", Variant.Filled);
                actions.AddAttribute(37, "ChildContent", (RenderFragment)(button =>
                {
                    button.AddContent(38, Resource.Cancel);
                }));
                actions.CloseComponent();
            }));
            builder.CloseComponent();
        }
    }

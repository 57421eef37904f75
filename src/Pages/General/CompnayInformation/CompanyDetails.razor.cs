/*
 * Loads the company record when the page starts, shows it in an editable MudBlazor form built by
 * hand with RenderTreeBuilder, and sends it back through the company client when Update is
 * pressed. A picked logo image is read into a base64 string and kept in component fields apart
 * from the model. It is copied onto the model's Logo only during a successful validated save. The
 * drop-zone CSS class, file name and pending base64 are shared between the upload handlers and the
 * render methods, which read them on each re-render.
 */
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.AspNetCore.Components;
using MudBlazor;
using LorraDex.AppResources;
using LorraDex.BlazorPlate.Consumers.General.Company;
using LorraDex.BlazorPlate.Models.General;

namespace LorraDex.BlazorPlate.Pages.General.CompnayInformation;

[Route("/company")]
public class CompanyDetails : ComponentBase
{
    [Inject]
    private ICompanyInformationClient CompanyInformationClient { get; set; } = default!;

    [Inject]
    private ISnackbar Snackbar { get; set; } = default!;
    [Inject]
    private NavigationManager NavigationManager { get; set; } = default!;


    /// <summary>
    /// Starts as an empty model so the render methods have non-null data before the fetch finishes
    /// or if it fails; a successful load replaces the whole instance.
    /// </summary>
    private CompanyInfoModel CompanyInfoModel = new CompanyInfoModel();



    /// <summary>
    /// Set by the reference capture in BuildRenderTree, so SaveInfo only works after the first
    /// render has run.
    /// </summary>
    MudForm form = default!;
    /// <summary>
    /// On a failed fetch nothing is reported and the form keeps showing the blank model from the
    /// field initializer.
    /// </summary>
    protected override async Task OnInitializedAsync()
    {
        var info = await CompanyInformationClient.GetCompanyInformation();
        if (info.Success)
        {
            CompanyInfoModel = info.Data;
        }
    }
    #region Logo

    /// <summary>
    /// Starts as the base class; SetDragClass and ClearDragClass swap it, and BuildDropZone reads
    /// it when the component re-renders after a drag event.
    /// </summary>
    protected string DragClass = DefaultDragClass;
    protected static string DefaultDragClass = "relative rounded-lg border-2 border-dashed pa-4 mt-4 mud-width-full mud-height-full z-10";
    /// <summary>
    /// Hold a picked but not yet saved logo; base64String is what SaveInfo copies onto the model,
    /// and fileName drives the chip and the Slet button state.
    /// </summary>
    private string? base64String;
    private string? fileName;
    /// <summary>
    /// Reads every picked file under the size limit into memory as base64; with several acceptable
    /// files, each one overwrites the fields, so the last one wins.
    /// </summary>
    public async Task OnInputFileChanged(InputFileChangeEventArgs e)
    {
        // The 100 is the maximum file count; the framework throws if more files than that are
        // supplied.
        IReadOnlyList<IBrowserFile> browserFiles = e.GetMultipleFiles(100);
        foreach (var file in browserFiles)
        {
            // 5mb
            if (file.Size < 5025530)
            {
                using var ms = new MemoryStream();
                // Passing the file's own size as the allowed maximum stops OpenReadStream from
                // rejecting files above its default limit; the size check above bounds this.
                await using var stream = file.OpenReadStream(file.Size);
                await stream.CopyToAsync(ms);
                fileName = file.Name;
                base64String = Convert.ToBase64String(ms.ToArray());
            }
            else
            {
                // An oversized file leaves any earlier pick in place; for example, a
                // 6,000,000-byte file only adds this error.
                Snackbar.Add($"File-{file.Name} er størrer end 5Mb", Severity.Error);
            }
        }
    }

    /// <summary>
    /// Drops the pending pick so a later save keeps the stored logo, and resets the drop-zone
    /// border.
    /// </summary>
    protected async Task Clear()
    {
        fileName = null;
        base64String = null;
        ClearDragClass();
        await Task.Delay(100);
    }

    /// <summary>
    /// Adds the primary border colour while a file is dragged over the zone; leave and end events
    /// restore the default.
    /// </summary>
    protected void SetDragClass()
    {
        DragClass = $"{DefaultDragClass} mud-border-primary";
    }

    protected void ClearDragClass()
    {
        DragClass = DefaultDragClass;
    }
    #endregion
    /// <summary>
    /// Runs the form's validation first; an invalid form or a failed update does nothing and shows
    /// no message.
    /// </summary>
    private async Task SaveInfo()
    {
        await form.Validate();
        if (form.IsValid)
        {
            // Logo takes a new pick only; saving with no file selected keeps the stored logo.
            if (!string.IsNullOrEmpty(base64String))
                CompanyInfoModel!.Logo = base64String;
            var result = await CompanyInformationClient.UpdateCompanyInformation(CompanyInfoModel);
            if (result.Success)
            {
                // The logo preview reads the model's Logo, so after saving a new image the page is
                // fully reloaded from the current URI to rebuild the component and fetch the data
                // again.
                if(!string.IsNullOrEmpty(base64String))
                    NavigationManager.NavigateTo(NavigationManager.Uri, forceLoad: true);
                Snackbar.Add("Company information saved successfully",Severity.Success);
            }
        }
    }

    #region Layout
    /// <summary>
    /// Sequence numbers inside each RenderFragment lambda are only compared within that fragment,
    /// so inner numbering can restart without clashing with the outer builder.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<MudGrid>(0);
        builder.AddAttribute(1, "ChildContent", (RenderFragment)(grid =>
        {
            grid.OpenComponent<MudText>(2);
            grid.AddAttribute(3, "Class", "m-4");
            grid.AddAttribute(4, "Typo", Typo.h4);
            grid.AddAttribute(5, "ChildContent", (RenderFragment)(text =>
                text.AddMarkupContent(6, "Tilmeld dig en 30 Dages gratis prøve periode på SellaFen.")));
            grid.CloseComponent();

            grid.OpenComponent<MudItem>(7);
            grid.AddAttribute(8, "xs", 12);
            grid.AddAttribute(9, "ChildContent", (RenderFragment)(item =>
            {
                item.OpenComponent<MudForm>(10);
                item.AddAttribute(11, "ChildContent", (RenderFragment)BuildFormContent);
                // Captures the MudForm instance into form so SaveInfo can call Validate and read
                // IsValid.
                item.AddComponentReferenceCapture(12, value => form = (MudForm)value);
                item.CloseComponent();
            }));
            grid.CloseComponent();
        }));
        builder.CloseComponent();
    }

    /// <summary>
    /// Lays out two half-width columns (fields, logo upload) and a footer row with the Update
    /// button wired to SaveInfo.
    /// </summary>
    private void BuildFormContent(RenderTreeBuilder builder)
    {
        builder.OpenComponent<MudItem>(0);
        builder.AddAttribute(1, "Class", "d-md-flex gap-2");
        builder.AddAttribute(2, "ChildContent", (RenderFragment)(columns =>
        {
            columns.OpenComponent<MudItem>(3);
            columns.AddAttribute(4, "md", 6);
            columns.AddAttribute(5, "ChildContent", (RenderFragment)BuildInformationFields);
            columns.CloseComponent();

            columns.OpenComponent<MudItem>(6);
            columns.AddAttribute(7, "md", 6);
            columns.AddAttribute(8, "ChildContent", (RenderFragment)BuildLogoUpload);
            columns.CloseComponent();
        }));
        builder.CloseComponent();

        builder.OpenComponent<MudItem>(9);
        builder.AddAttribute(10, "md", 12);
        builder.AddAttribute(11, "ChildContent", (RenderFragment)(footer =>
        {
            footer.OpenElement(12, "div");
            footer.AddAttribute(13, "class", "d-flex align-center justify-space-between");
            footer.OpenComponent<MudButton>(14);
            footer.AddAttribute(15, "Variant", Variant.Filled);
            footer.AddAttribute(16, "Color", Color.Dark);
            footer.AddAttribute(17, "Class", "ml-auto");
            footer.AddAttribute(18, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, SaveInfo));
            footer.AddAttribute(19, "ChildContent", (RenderFragment)(text => text.AddContent(20, "Update")));
            footer.CloseComponent();
            footer.CloseElement();
        }));
        builder.CloseComponent();
    }

    private void BuildInformationFields(RenderTreeBuilder builder)
    {
        builder.OpenComponent<MudText>(0);
        builder.AddAttribute(1, "Typo", Typo.body2);
        builder.AddAttribute(2, "ChildContent", (RenderFragment)(text => text.AddContent(3, "Virksomheds Information")));
        builder.CloseComponent();

        // Each setter lambda writes straight into the current CompanyInfoModel, so edits go to
        // whatever instance the load placed there.
        AddTextField(builder, 4, "Firmanavn", CompanyInfoModel.Name, value => CompanyInfoModel.Name = value);
        AddTextField(builder, 5, "Email", CompanyInfoModel.Email, value => CompanyInfoModel.Email = value);
        AddTextField(builder, 6, "Addresse", CompanyInfoModel.Address, value => CompanyInfoModel.Address = value);

        builder.OpenComponent<MudItem>(7);
        builder.AddAttribute(8, "xs", 12);
        builder.AddAttribute(9, "Class", "d-flex flex-row gap-4");
        builder.AddAttribute(10, "ChildContent", (RenderFragment)(row =>
        {
            AddTextField(row, 11, "Postnr", CompanyInfoModel.Zip, value => CompanyInfoModel.Zip = value);
            AddTextField(row, 12, "By", CompanyInfoModel.City, value => CompanyInfoModel.City = value);
        }));
        builder.CloseComponent();

        AddTextField(builder, 13, "Land", CompanyInfoModel.Country, value => CompanyInfoModel.Country = value);
        AddTextField(builder, 14, "Firma Telefon", CompanyInfoModel.Phone, value => CompanyInfoModel.Phone = value);
        AddTextField(builder, 15, "Hjemmeside", CompanyInfoModel.WebPage, value => CompanyInfoModel.WebPage = value);
        AddTextField(builder, 16, "CVR", CompanyInfoModel.CVR, value => CompanyInfoModel.CVR = value);
    }

    private void AddTextField(RenderTreeBuilder builder, int sequence, string label, string? value, Action<string> setValue)
    {
        // The region gives each field its own sequence space, so the inner 0 to 3 can repeat for
        // every call while the outer sequence keeps fields apart.
        builder.OpenRegion(sequence);
        builder.OpenComponent<MudTextField<string>>(0);
        builder.AddAttribute(1, "Label", label);
        builder.AddAttribute(2, "Value", value);
        builder.AddAttribute(3, "ValueChanged", EventCallback.Factory.Create<string>(this, setValue));
        builder.CloseComponent();
        builder.CloseRegion();
    }

    /// <summary>
    /// Shows the saved logo preview above a file input overlaid on a drop zone, plus a Slet button
    /// that clears the pending pick.
    /// </summary>
    private void BuildLogoUpload(RenderTreeBuilder builder)
    {
        builder.OpenComponent<MudItem>(0);
        builder.AddAttribute(1, "ChildContent", (RenderFragment)(preview =>
        {
            // Shows only the saved logo from the model; a newly picked file does not appear here
            // until it is saved.
            if (!string.IsNullOrEmpty(CompanyInfoModel.Logo))
            {
                // Builds a data URI by prefixing the stored base64 with a JPEG media type.
                string source = "data:image/jpeg;base64," + CompanyInfoModel.Logo;
                preview.OpenComponent<MudImage>(2);
                preview.AddAttribute(3, "Src", source);
                preview.AddAttribute(4, "Height", 100);
                preview.CloseComponent();
            }
        }));
        builder.CloseComponent();

        builder.OpenComponent<MudStack>(5);
        builder.AddAttribute(6, "Style", "width: 100%");
        builder.AddAttribute(7, "ChildContent", (RenderFragment)(stack =>
        {
            stack.OpenComponent<MudFileUpload<IBrowserFile>>(8);
            stack.AddAttribute(9, "Accept", "image/*");
            stack.AddAttribute(10, "OnFilesChanged", EventCallback.Factory.Create<InputFileChangeEventArgs>(this, OnInputFileChanged));
            stack.AddAttribute(11, "Hidden", false);
            stack.AddAttribute(12, "Class", "flex-1");
            stack.AddAttribute(13, "InputClass", "absolute mud-width-full mud-height-full overflow-hidden z-20");
            // The transparent, absolutely positioned input stretches over the drop zone, so clicks
            // and drops land on it while the paper underneath stays visible.
            stack.AddAttribute(14, "InputStyle", "opacity:0");
            stack.AddAttribute(15, "ondragenter", EventCallback.Factory.Create<DragEventArgs>(this, SetDragClass));
            stack.AddAttribute(16, "ondragleave", EventCallback.Factory.Create<DragEventArgs>(this, ClearDragClass));
            stack.AddAttribute(17, "ondragend", EventCallback.Factory.Create<DragEventArgs>(this, ClearDragClass));
            stack.AddAttribute(18, "ActivatorContent", (RenderFragment)BuildDropZone);
            stack.CloseComponent();

            stack.OpenComponent<MudToolBar>(19);
            stack.AddAttribute(20, "Gutters", false);
            stack.AddAttribute(21, "Class", "gap-4");
            stack.AddAttribute(22, "ChildContent", (RenderFragment)(toolbar =>
            {
                toolbar.OpenComponent<MudButton>(23);
                toolbar.AddAttribute(24, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, Clear));
                // The button is disabled whenever no pending file name exists, so Clear runs only
                // when there is a pick to drop.
                toolbar.AddAttribute(25, "Disabled", string.IsNullOrEmpty(fileName));
                toolbar.AddAttribute(26, "Color", Color.Dark);
                toolbar.AddAttribute(27, "Variant", Variant.Outlined);
                toolbar.AddAttribute(28, "ChildContent", (RenderFragment)(text => text.AddContent(29, "Slet")));
                toolbar.CloseComponent();
            }));
            stack.CloseComponent();
        }));
        builder.CloseComponent();
    }

    /// <summary>
    /// Renders the visible drop target; its class comes from DragClass so the border changes colour
    /// during a drag.
    /// </summary>
    private void BuildDropZone(RenderTreeBuilder builder)
    {
        builder.OpenComponent<MudPaper>(0);
        builder.AddAttribute(1, "Height", "300px");
        builder.AddAttribute(2, "Outlined", true);
        builder.AddAttribute(3, "Class", DragClass);
        builder.AddAttribute(4, "ChildContent", (RenderFragment)(paper =>
        {
            paper.OpenComponent<MudText>(5);
            paper.AddAttribute(6, "Typo", Typo.h6);
            paper.AddAttribute(7, "ChildContent", (RenderFragment)(text =>
                text.AddMarkupContent(8, "Træk og slip filerne her, eller klik.")));
            paper.CloseComponent();

            paper.OpenComponent<MudText>(9);
            paper.AddAttribute(10, "Class", "pa-3");
            paper.AddAttribute(11, "Typo", Typo.body1);
            paper.AddAttribute(12, "ChildContent", (RenderFragment)(text =>
                text.AddMarkupContent(13, "Bemærk: Billederne må max være 5mb i størrelse samt skal være .jpg eller .png")));
            paper.CloseComponent();

            // The chip shows the pending pick's name and disappears once Clear nulls fileName.
            if (!string.IsNullOrEmpty(fileName))
            {
                paper.OpenComponent<MudChip<string>>(14);
                paper.AddAttribute(15, "Color", Color.Dark);
                paper.AddAttribute(16, "Text", fileName);
                paper.CloseComponent();
            }
        }));
        builder.CloseComponent();
    }
    #endregion
}

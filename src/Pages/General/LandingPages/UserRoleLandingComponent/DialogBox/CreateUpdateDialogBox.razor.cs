/*
 * Renders a MudBlazor dialog, built by hand in BuildRenderTree, that pairs a role name with a
 * landing page for a UserRoleLandingPage record. On initialization it loads all roles and all
 * landing pages at the same time and fills two required selects from them. The role select writes
 * straight into the record, while the landing choice is held in LandingPageId and copied into the
 * record only in Submit. Submit validates the captured MudForm, then updates or creates the record
 * depending on its Id, and closes the dialog only when the server reports success.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using MudBlazor;
using LorraDex.BlazorPlate.Contracts.Consumers;
using LorraDex.BlazorPlate.Contracts.Consumers.General.Landings;
using LorraDex.BlazorPlate.Features.Identity.Roles.Queries.GetRoles;
using LorraDex.BlazorPlate.Models;
using LorraDex.BlazorPlate.Models.General;

namespace LorraDex.BlazorPlate.Pages.General.LandingPages.UserRoleLandingComponent.DialogBox;

/// <summary>
/// Dialog that assigns a landing page to a role. UserRoleLandingPage is edited in place, so the
/// caller's instance keeps any selection even when the dialog is cancelled or the save fails; the
/// list reloads its rows after a cancel.
/// </summary>
public class CreateUpdateDialogBox : ComponentBase
{
    /// <summary>
    /// Assigned by the reference capture during rendering, so Submit can use it only after the
    /// first render.
    /// </summary>
    private MudForm form = default!;

    /// <summary>
    /// Supplied by the dialog host; Close and Cancel report the outcome to whoever opened the
    /// dialog.
    /// </summary>
    [CascadingParameter] private MudDialogInstance MudDialog { get; set; } = default!;
    [Parameter] public UserRoleLandingPage UserRoleLandingPage { get; set; } = default!;
    [Inject] private ILandingClient LandingClient { get; set; } = default!;
    [Inject] private IUserRoleLandingClient UserRoleLandingClient { get; set; } = default!;
    [Inject] private IRolesClient RolesClient { get; set; } = default!;
    [Inject] private ISnackbar Snackbar { get; set; } = default!;

    /// <summary>
    /// Starts empty so a render before loading finishes shows no options instead of failing; it
    /// stays empty if the roles request fails.
    /// </summary>
    private IList<RoleItem> IdentityRoles = new List<RoleItem>();

    private IList<LandingPage> LandingPages = new List<LandingPage>();
    /// <summary>
    /// Nullable so that null means no landing page is chosen, which the required select then
    /// rejects.
    /// </summary>
    public int? LandingPageId { get; set; }
    
    protected override async Task OnInitializedAsync()
    {
        // A page size of int.MaxValue asks for every role in one page, so the select lists them
        // all.
        var rolesQuery = new GetRolesQuery
        {
            RowsPerPage = int.MaxValue
        };
        // Both requests start before either is awaited, so they run at the same time; a faulted
        // request makes WhenAll throw, and neither list is then assigned.
        var responseModelLandingPage = LandingClient.GetLandingPages();

        var responseRoleWrapper = RolesClient.GetRoles(rolesQuery);
        
        await Task.WhenAll(responseRoleWrapper, responseModelLandingPage);

        // Reading Result here does not block, because WhenAll has already completed both tasks.
        if (responseRoleWrapper.Result.IsSuccessStatusCode)
        {
            IdentityRoles = responseRoleWrapper.Result.Payload.Roles.Items;
        }

        if (responseModelLandingPage.Result.Success)
        {
            LandingPages = responseModelLandingPage.Result.Data;
        }
        // A stored id of 0 or less becomes null, so a new record shows the placeholder; an id of 5
        // preselects page 5.
        LandingPageId = UserRoleLandingPage.LandingPageId <= 0 ? null : UserRoleLandingPage.LandingPageId;
        StateHasChanged();
        
    }

    protected async Task Submit()
    {
        ResponseModel<UserRoleLandingPage> response = new();
        // Validation passes only when both required selects hold a value, which the ! on the next
        // line relies on.
        await form.Validate();
        if (form.IsValid)
        {
            UserRoleLandingPage.LandingPageId = LandingPageId!.Value;
            // A positive Id marks a record that already exists; 0 or less is sent as a new record.
            if (UserRoleLandingPage.Id > 0)
            {
                response = await UserRoleLandingClient.UpdateUserRoleLandingPage(UserRoleLandingPage);
            }
            else
            {
                // The timestamp is set only on creation and uses the local clock of the process
                // running this code.
                UserRoleLandingPage.Created = DateTime.Now;
                response = await UserRoleLandingClient.CreateUserRoleLandingPage(UserRoleLandingPage);
            }

            if (response.Success)
            {
                // Ok(true) lets the opener tell a successful save apart from a cancel.
                MudDialog.Close(DialogResult.Ok(true));
            }
            else
            {
                // On failure the dialog stays open with the current selections, so the user can
                // retry.
                Snackbar.Add(response.Message, Severity.Error);
            }
        }
    }

    void Cancel() => MudDialog.Cancel();

    /// <summary>
    /// The sequence numbers are fixed literals so the renderer can match frames between renders;
    /// inside each foreach every option reuses one number per iteration.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<MudDialog>(0);
        builder.AddAttribute(1, "DialogContent", (RenderFragment)(content =>
        {
            content.OpenComponent<MudGrid>(2);
            content.AddAttribute(3, "ChildContent", (RenderFragment)(grid =>
            {
                grid.OpenComponent<MudItem>(4);
                grid.AddAttribute(5, "xs", 12);
                grid.AddAttribute(6, "Style", "width:60vh");
                grid.AddAttribute(7, "ChildContent", (RenderFragment)(gridItem =>
                {
                    gridItem.OpenComponent<MudForm>(8);
                    gridItem.AddAttribute(9, "ChildContent", (RenderFragment)(formContent =>
                    {
                        formContent.OpenComponent<MudItem>(10);
                        formContent.AddAttribute(11, "xs", 12);
                        formContent.AddAttribute(12, "Class", "d-flex");
                        formContent.AddAttribute(13, "ChildContent", (RenderFragment)(roleItem =>
                        {
                            // The role is stored by name, because each option's value is the
                            // role's Name.
                            roleItem.OpenComponent<MudSelect<string>>(14);
                            roleItem.AddAttribute(15, "Required", true);
                            roleItem.AddAttribute(16, "Placeholder", "Select Roles");
                            roleItem.AddAttribute(17, "Label", "Select Roles");
                            roleItem.AddAttribute(18, "Value", UserRoleLandingPage.Role);
                            // Paired with Value this acts as two-way binding, so a selected role
                            // is written into the record at once.
                            roleItem.AddAttribute(19, "ValueChanged", EventCallback.Factory.Create<string>(this, value => UserRoleLandingPage.Role = value));
                            roleItem.AddAttribute(20, "ChildContent", (RenderFragment)(roleOptions =>
                            {
                                foreach (var item in IdentityRoles)
                                {
                                    roleOptions.OpenComponent<MudSelectItem<string>>(21);
                                    roleOptions.AddAttribute(22, "Value", item.Name);
                                    roleOptions.AddAttribute(23, "ChildContent", (RenderFragment)(option => option.AddContent(24, item.Name)));
                                    roleOptions.CloseComponent();
                                }
                            }));
                            roleItem.CloseComponent();
                        }));
                        formContent.CloseComponent();
                        formContent.OpenComponent<MudItem>(26);
                        formContent.AddAttribute(27, "xs", 12);
                        formContent.AddAttribute(28, "Class", "d-flex");
                        formContent.AddAttribute(29, "ChildContent", (RenderFragment)(landingItem =>
                        {
                            // Typed int? to match LandingPageId, so an empty selection stays null
                            // rather than 0.
                            landingItem.OpenComponent<MudSelect<int?>>(30);
                            landingItem.AddAttribute(31, "Required", true);
                            landingItem.AddAttribute(32, "Placeholder", "Select Landings");
                            landingItem.AddAttribute(33, "Label", "Select Landing Page");
                            landingItem.AddAttribute(34, "Value", LandingPageId);
                            landingItem.AddAttribute(35, "ValueChanged", EventCallback.Factory.Create<int?>(this, value => LandingPageId = value));
                            landingItem.AddAttribute(36, "ChildContent", (RenderFragment)(landingOptions =>
                            {
                                foreach (var item in LandingPages)
                                {
                                    landingOptions.OpenComponent<MudSelectItem<int?>>(37);
                                    // The option stores the page Id but shows its PageDescription
                                    // to the user.
                                    landingOptions.AddAttribute(38, "Value", item.Id);
                                    landingOptions.AddAttribute(39, "ChildContent", (RenderFragment)(option => option.AddContent(40, item.PageDescription)));
                                    landingOptions.CloseComponent();
                                }
                            }));
                            landingItem.CloseComponent();
                        }));
                        formContent.CloseComponent();
                    }));
                    // Captures the MudForm instance into the form field so Submit can validate it.
                    gridItem.AddComponentReferenceCapture(41, value => form = (MudForm)value);
                    gridItem.CloseComponent();
                }));
                grid.CloseComponent();
            }));
            content.CloseComponent();
        }));
        builder.AddAttribute(42, "DialogActions", (RenderFragment)(actions =>
        {
            actions.OpenComponent<MudButton>(43);
            // Cancel closes the dialog without saving anything.
            actions.AddAttribute(44, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, Cancel));
            actions.AddAttribute(45, "ChildContent", (RenderFragment)(text => text.AddContent(46, "Cancel")));
            actions.CloseComponent();
            actions.OpenComponent<MudButton>(48);
            actions.AddAttribute(49, "Color", Color.Primary);
            // Submit returns a Task, so the callback awaits the save before the component
            // re-renders.
            actions.AddAttribute(50, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, Submit));
            actions.AddAttribute(51, "ChildContent", (RenderFragment)(text => text.AddContent(52, "Ok")));
            actions.CloseComponent();
        }));
        builder.CloseComponent();
    }
}

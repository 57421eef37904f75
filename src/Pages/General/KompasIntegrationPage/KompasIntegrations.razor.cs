/*
 * Loads the Kompas integration setting through the client, shows it in a form, and sends edits
 * back. OnInitializedAsync sets the breadcrumbs and replaces the model when the load succeeds. The
 * render tree binds a switch and, only while the switch is on, a token field to that model. A
 * valid submit then runs SubmitForm, which checks the token and calls the update. Below the form,
 * a grid holds the InventoryIntegration and CustomerIntegration components, which get no
 * parameters from this page.
 */
using Blazored.FluentValidation;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using MudBlazor;
using LorraDex.AppResources;
using LorraDex.BlazorPlate.Contracts.Consumers.General.KompasIntegrations;
using LorraDex.BlazorPlate.Models;
using LorraDex.BlazorPlate.Models.General;
using LorraDex.BlazorPlate.Pages.Settings.KompasTransfer.CustomerModules;
using LorraDex.BlazorPlate.Pages.Settings.KompasTransfer.InventoryModules;
using LorraDex.BlazorPlate.Services;

namespace LorraDex.BlazorPlate.Pages.General.KompasIntegrationPage;

[Route("/general/kompasIntegration")]
public class KompasIntegrations : ComponentBase {
    [Inject]
    private ISnackbar Snackbar { get; set; }
    [Inject]
    private IBreadcrumbService BreadcrumbService { get; set; }
    [Inject]
    private IKompasIntegrationClient KompasIntegrationClient { get; set; }

    /// <summary>
    /// This is both the EditForm model and the source of every rendered value. It starts as an
    /// empty object, so the render that happens before the load finishes never reads null. A
    /// successful load replaces the whole object, and EditForm then builds a new EditContext for
    /// it.
    /// </summary>
    private KompasIntegration KompasIntegrationModel = new();

    /// <summary>
    /// The breadcrumbs are set before the client call is awaited, so they appear even if the load
    /// fails. On failure the default model stays in place and the client's message is shown as an
    /// error snackbar.
    /// </summary>
    protected override async Task OnInitializedAsync() {
        BreadcrumbService.SetBreadcrumbItems(new List<BreadcrumbItem> {
            new(Resource.Home, "/"),
            new(Resource.Settings, "#", true),
            new("Kompas Integration", "#", true)
        });
        var kompasIntegration = await KompasIntegrationClient.GetKompasIntegration();
        if (kompasIntegration.Success) {
            KompasIntegrationModel = kompasIntegration.Data!;
        }
        else {
            Snackbar.Add(kompasIntegration.Message, Severity.Error);
        }
    }
    /// <summary>
    /// Runs only from OnValidSubmit, after the form's validation passes. If integration is on and
    /// the token is null or empty, it stops with an error before any call. It updates only a record
    /// whose Id is positive; with Id 0 it returns with no call and no message. For example, with Id
    /// 3, the switch off and token "abc", the token becomes empty and the update is sent.
    /// </summary>
    private async Task SubmitForm() {
        if (KompasIntegrationModel.IsKompasIntegration && string.IsNullOrEmpty(KompasIntegrationModel.KompasToken)) {
            Snackbar.Add("Kompas Token is required", Severity.Error);
            return;
        }
        if (KompasIntegrationModel.Id > 0) {
            // With integration off, the token is cleared before saving, so the stored record
            // carries no token.
            if (!KompasIntegrationModel.IsKompasIntegration) {
                KompasIntegrationModel.KompasToken = string.Empty;
            }
            var kompasIntegration = await KompasIntegrationClient.UpdateKompasIntegration(KompasIntegrationModel);
            if (kompasIntegration.Success) {
                Snackbar.Add("Data Saved successfully", Severity.Success);
            }
            else {
                Snackbar.Add(kompasIntegration.Message, Severity.Error);
            }
        }
    }

    /// <summary>
    /// The sequence numbers are fixed literals tied to each position in this code. Blazor's diffing
    /// compares them from one render to the next, so they must stay constant and must not be
    /// computed or reused when this tree is edited.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder) {
        builder.OpenComponent<MudText>(0);
        builder.AddAttribute(1, "Typo", Typo.h5);
        builder.AddAttribute(2, "Color", Color.Primary);
        builder.AddAttribute(3, "Class", "mb-4");
        builder.AddAttribute(4, "ChildContent", (RenderFragment)(titleBuilder => {
            titleBuilder.OpenComponent<MudChip<string>>(5);
            titleBuilder.AddAttribute(6, "Text", "purple");
            titleBuilder.AddAttribute(7, "Color", Color.Primary);
            titleBuilder.AddAttribute(8, "Label", true);
            titleBuilder.AddAttribute(9, "ChildContent", (RenderFragment)(chipBuilder => {
                chipBuilder.AddContent(10, "Kompas Integration");
            }));
            titleBuilder.CloseComponent();
        }));
        builder.CloseComponent();
        builder.AddMarkupContent(11, "\r\n");

        builder.OpenComponent<EditForm>(12);
        builder.AddAttribute(13, "Model", KompasIntegrationModel);
        builder.AddAttribute(14, "OnValidSubmit", EventCallback.Factory.Create<EditContext>(this, SubmitForm));
        // The context argument is unused here. The validator component attaches itself to the
        // EditContext that EditForm cascades to it.
        builder.AddAttribute(15, "ChildContent", (RenderFragment<EditContext>)(context => formBuilder => {
            formBuilder.OpenComponent<FluentValidationValidator>(16);
            formBuilder.CloseComponent();
            formBuilder.AddMarkupContent(17, "\r\n    ");
            formBuilder.OpenComponent<MudCard>(18);
            formBuilder.AddAttribute(19, "ChildContent", (RenderFragment)(cardBuilder => {
                cardBuilder.OpenComponent<MudCardContent>(20);
                cardBuilder.AddAttribute(21, "ChildContent", (RenderFragment)(contentBuilder => {
                    contentBuilder.OpenComponent<MudSwitch<bool>>(22);
                    contentBuilder.AddAttribute(23, "Label", "Kompas Integration");
                    contentBuilder.AddAttribute(24, "Color", Color.Warning);
                    contentBuilder.AddAttribute(25, "Value", KompasIntegrationModel.IsKompasIntegration);
                    // Creating the callback with this as its receiver makes the component
                    // re-render after each toggle, which shows or hides the token field below.
                    contentBuilder.AddAttribute(26, "ValueChanged", EventCallback.Factory.Create<bool>(this, value => KompasIntegrationModel.IsKompasIntegration = value));
                    contentBuilder.CloseComponent();
                    // Sequence numbers 27 to 31 exist only while integration is enabled. Because
                    // they sit in their own block, the diff can add or remove the token field
                    // cleanly.
                    if (KompasIntegrationModel.IsKompasIntegration) {
                        contentBuilder.OpenComponent<MudTextField<string>>(27);
                        contentBuilder.AddAttribute(28, "Label", "Kompas Token");
                        contentBuilder.AddAttribute(29, "Variant", Variant.Outlined);
                        contentBuilder.AddAttribute(30, "Value", KompasIntegrationModel.KompasToken);
                        contentBuilder.AddAttribute(31, "ValueChanged", EventCallback.Factory.Create<string>(this, value => KompasIntegrationModel.KompasToken = value));
                        contentBuilder.CloseComponent();
                    }
                }));
                cardBuilder.CloseComponent();
                cardBuilder.AddMarkupContent(32, "\r\n        ");
                cardBuilder.OpenComponent<MudCardActions>(33);
                cardBuilder.AddAttribute(34, "Class", "pb-4 pl-4");
                cardBuilder.AddAttribute(35, "ChildContent", (RenderFragment)(actionsBuilder => {
                    actionsBuilder.OpenComponent<MudButton>(36);
                    // A submit button makes EditForm validate the model first, and SubmitForm runs
                    // only if that validation passes.
                    actionsBuilder.AddAttribute(37, "ButtonType", ButtonType.Submit);
                    actionsBuilder.AddAttribute(38, "Variant", Variant.Filled);
                    actionsBuilder.AddAttribute(39, "Color", Color.Primary);
                    actionsBuilder.AddAttribute(40, "Class", "ml-auto");
                    actionsBuilder.AddAttribute(41, "FullWidth", true);
                    actionsBuilder.AddAttribute(42, "ChildContent", (RenderFragment)(buttonBuilder => {
                        buttonBuilder.AddContent(43, Resource.Save);
                    }));
                    actionsBuilder.CloseComponent();
                }));
                cardBuilder.CloseComponent();
            }));
            formBuilder.CloseComponent();
        }));
        builder.CloseComponent();
        builder.AddMarkupContent(44, "\r\n");

        // Each of the two child components sits in its own grid item set to 4 columns at the xs
        // breakpoint. They render independently of the form above.
        builder.OpenComponent<MudGrid>(45);
        builder.AddAttribute(46, "ChildContent", (RenderFragment)(gridBuilder => {
            gridBuilder.OpenComponent<MudItem>(47);
            gridBuilder.AddAttribute(48, "xs", 4);
            gridBuilder.AddAttribute(49, "ChildContent", (RenderFragment)(itemBuilder => {
                itemBuilder.OpenComponent<InventoryIntegration>(50);
                itemBuilder.CloseComponent();
            }));
            gridBuilder.CloseComponent();
            gridBuilder.AddMarkupContent(51, "\r\n    <br>\r\n    ");
            gridBuilder.OpenComponent<MudItem>(52);
            gridBuilder.AddAttribute(53, "xs", 4);
            gridBuilder.AddAttribute(54, "ChildContent", (RenderFragment)(itemBuilder => {
                itemBuilder.OpenComponent<CustomerIntegration>(55);
                itemBuilder.CloseComponent();
            }));
            gridBuilder.CloseComponent();
        }));
        builder.CloseComponent();
    }
}

/*
 * Renders a flat MudCard whose header shows an avatar image beside two text lines. All four
 * parameters are plain strings passed straight into MudBlazor attributes; only AvatarUri is
 * checked, and it falls back to a fixed image.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using MudBlazor;

namespace LorraDex.BlazorPlate.Shared;

/// <summary>
/// The signed-in user at the top of the user menu: avatar, full name and job title, any of which
/// may be missing.
/// </summary>
public class PersonCard : ComponentBase
{
    [Parameter] public string FullName { get; set; }
    [Parameter] public string AvatarUri { get; set; }
    [Parameter] public string JobTitle { get; set; }
    /// <summary>
    /// Passed to the card's Class attribute, letting the parent add its own CSS classes.
    /// </summary>
    [Parameter] public string Class { get; set; }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<MudCard>(0);
        builder.AddAttribute(1, "Elevation", 0);
        builder.AddAttribute(2, "Class", Class);
        builder.AddAttribute(3, "ChildContent", (RenderFragment)(card =>
        {
            card.OpenComponent<MudCardHeader>(4);
            card.AddAttribute(5, "CardHeaderAvatar", (RenderFragment)(avatar =>
            {
                avatar.OpenComponent<MudAvatar>(6);
                avatar.AddAttribute(7, "ChildContent", (RenderFragment)(image =>
                {
                    image.OpenComponent<MudImage>(8);
                    // A null, empty or whitespace-only AvatarUri falls back to /user.png, so the
                    // avatar is never blank for lack of a URI; for example "  " gives /user.png.
                    image.AddAttribute(9, "Src", string.IsNullOrWhiteSpace(AvatarUri) ? "/user.png" : AvatarUri);
                    image.CloseComponent();
                }));
                avatar.CloseComponent();
            }));
            card.AddAttribute(10, "CardHeaderContent", (RenderFragment)(content =>
            {
                content.OpenComponent<MudText>(11);
                content.AddAttribute(12, "Typo", Typo.body2);
                // A null FullName or JobTitle still renders its MudText element, just with no
                // text, so both lines keep their place.
                content.AddAttribute(13, "ChildContent", (RenderFragment)(text => text.AddContent(14, FullName)));
                content.CloseComponent();
                content.OpenComponent<MudText>(15);
                content.AddAttribute(16, "Typo", Typo.caption);
                content.AddAttribute(17, "ChildContent", (RenderFragment)(text => text.AddContent(18, JobTitle)));
                content.CloseComponent();
            }));
            card.CloseComponent();
        }));
        builder.CloseComponent();
    }
}

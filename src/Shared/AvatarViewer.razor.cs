/*
 * Renders a 200-pixel avatar centred in a div, with a small warning button under it for clearing
 * the stored avatar. The image falls back to a default user picture when neither AvatarImageSrc
 * nor AvatarUri has any text. The clear button sets AvatarUri to null inside the component and
 * then raises OnAvatarCleared, so the parent can drop its own copy of the URI.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using MudBlazor;

namespace LorraDex.BlazorPlate.Shared;
public class AvatarViewer : ComponentBase
{
    [Parameter]
    public string AvatarUri { get; set; }

    [Parameter]
    public string AvatarImageSrc { get; set; }

    [Parameter]
    public EventCallback OnAvatarCleared { get; set; }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "d-flex justify-center mb-4");
        builder.OpenComponent<MudAvatar>(2);
        builder.AddAttribute(3, "Style", "height: 200px; width: 200px;");
        builder.AddAttribute(4, "ChildContent", (RenderFragment)(avatarBuilder =>
        {
            if (string.IsNullOrWhiteSpace(AvatarImageSrc) && string.IsNullOrWhiteSpace(AvatarUri))
            {
                avatarBuilder.OpenComponent<MudImage>(5);
                avatarBuilder.AddAttribute(6, "Src", "/user.png");
                avatarBuilder.CloseComponent();
            }
            else
            {
                avatarBuilder.OpenComponent<MudImage>(7);
                // A non-null AvatarImageSrc takes precedence over AvatarUri, so a newly chosen
                // image replaces the stored one in the preview.
                avatarBuilder.AddAttribute(8, "Src", AvatarImageSrc ?? AvatarUri);
                avatarBuilder.CloseComponent();
            }
        }));
        builder.CloseComponent();
        builder.CloseElement();

        // The clear button appears only for a stored URI with no pending image: AvatarUri "a.png"
        // with a null AvatarImageSrc shows it, and setting both hides it.
        if (!string.IsNullOrWhiteSpace(AvatarUri) && string.IsNullOrWhiteSpace(AvatarImageSrc))
        {
            builder.OpenComponent<MudText>(9);
            builder.AddAttribute(10, "Align", Align.Center);
            builder.AddAttribute(11, "ChildContent", (RenderFragment)(textBuilder =>
            {
                textBuilder.OpenComponent<MudFab>(12);
                textBuilder.AddAttribute(13, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, async () =>
                {
                    // This changes only the component's own parameter value, so the callback is
                    // how the owner learns that the avatar was removed.
                    AvatarUri = null;
                    await OnAvatarCleared.InvokeAsync();
                }));
                textBuilder.AddAttribute(14, "Color", Color.Warning);
                textBuilder.AddAttribute(15, "Size", Size.Small);
                textBuilder.AddAttribute(16, "StartIcon", Icons.Material.Filled.Remove);
                textBuilder.CloseComponent();
            }));
            builder.CloseComponent();
        }
    }
}

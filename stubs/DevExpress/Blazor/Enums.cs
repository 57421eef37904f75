// Stand-in for the DevExpress components, written for this project: the enums and constants the
// pages pass to the components.
namespace DevExpress.Blazor;

public enum SizeMode { Small, Medium, Large }

public enum ButtonRenderStyle { Primary, Secondary, Info, Success, Warning, Danger, Light, Dark }

public enum ButtonRenderStyleMode { Contained, Outline }

public enum GridTextAlignment { Left, Center }

/// <summary>The grid splits the search text into words and shows the rows matching any of them.</summary>
public enum GridSearchTextParseMode { GroupWordsByOr }

public enum CaptionPosition { Horizontal, Vertical }

public enum DataGridFilteringMode { Contains }

public enum ListRenderMode { Virtual }

public enum WaitIndicatorAnimationType { Pulse }

/// <summary>Masks of <see cref="DxSpinEdit{T}"/>: each is the format its value is shown with.</summary>
public static class NumericMask
{
    public const string Currency = "C";
    public const string RealNumber = "N";
    public const string WholeNumber = "N0";
}

internal static class CssNames
{
    public static string Size(SizeMode? size) => size == null ? "" : " dxstub-size-" + size.Value.ToString().ToLowerInvariant();
}

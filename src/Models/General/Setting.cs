namespace LorraDex.BlazorPlate.Models.General;

/// <summary>
/// A setting is keyed by its module and sub-module names; Text1 to Text3 hold its values.
/// </summary>
public class Setting
{
    public int Id { get; set; }
    public string ModuleName { get; set; }
    public string SubModuleName { get; set; }
    public string Text1 { get; set; }
    public string Text2 { get; set; }
    public string Text3 { get; set; }
    public DateTime? DateCreated { get; set; }
    public DateTime? DateUpdated { get; set; }
}

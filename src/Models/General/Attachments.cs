namespace LorraDex.BlazorPlate.Models.General;

public class Attachments
{
    public string FileName { get; set; }
    /// <summary>
    /// The file's bytes; JSON carries them as base64 text.
    /// </summary>
    public byte[] FileArray { get; set; }
}

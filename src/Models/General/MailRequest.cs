/*
 * A mail's recipient, subject and attachments; the attachment list starts null.
 */
namespace LorraDex.BlazorPlate.Models.General;

public class MailRequest
{
    public string ToEmail { get; set; }
    public string Subject { get; set; }
    public List<Attachments> Attachments { get; set; }
}

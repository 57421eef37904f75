/*
 * Holds a company's name, address and contact fields, its CVR value, and a logo kept as base64
 * text.
 */
namespace LorraDex.BlazorPlate.Models.General;

public class CompanyInfoModel
{
    public string Name { get; set; }
    public string Email { get; set; }
    public string Address { get; set; }
    public string Zip { get; set; }
    public string City { get; set; }
    public string Country { get; set; }
    public string Phone { get; set; }
    public string WebPage { get; set; }
    /// <summary>
    /// Kept as plain text; nothing here checks its format.
    /// </summary>
    public string CVR { get; set; }
    /// <summary>
    /// The logo image as base64 text.
    /// </summary>
    public string Logo { get; set; }
}

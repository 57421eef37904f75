/*
 * One landing page: its address, its description, and a creation time that may be null.
 */
namespace LorraDex.BlazorPlate.Models.General;

public class LandingPage
{
    public int Id { get; set; }
    public string PageUrl { get; set; }
    public string PageDescription { get; set; }
    public DateTime? Created { get; set; }
}

namespace LorraDex.BlazorPlate.Models.General;

/// <summary>
/// Maps a role, by name, to the landing page its users start on.
/// </summary>
public class UserRoleLandingPage
{
    public int Id { get; set; }
    public string Role { get; set; }
    public int LandingPageId { get; set; }
    public string LandingPageUrl { get; set; }
    public DateTime? Created { get; set; }
}

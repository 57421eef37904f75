namespace LorraDex.BlazorPlate.Models.Identity;

/// <summary>
/// The sign-in answer; IAuthenticationService keeps AccessToken under the "AccessToken" key.
/// </summary>
public class AuthResponse
{
    public string AccessToken { get; set; }
}

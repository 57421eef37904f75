/*
 * External sign-in providers; None is 0 and is the default value.
 */
namespace LorraDex.BlazorPlate.Models.Identity;

public enum ExternalLoginProvider
{
    None,
    Microsoft,
    Google,
    Twitter,
    LinkedIn,
    Facebook
}

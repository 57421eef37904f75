/*
 * An empty user class with no members.
 */
namespace LorraDex.BlazorPlate.Models.UserModule;

public class AppUser
{
}

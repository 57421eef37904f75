/*
 * Login form data whose email and password are required by validation; the POS variant also
 * requires a register number.
 */
using System.ComponentModel.DataAnnotations;

namespace LorraDex.BlazorPlate.Models.AccountModule;

public class UserLoginModel
{
    [Required(ErrorMessage = "Husk at indtaste din emailadresse.")]
    public string Email { get; set; }
    [Required(ErrorMessage = "Haloooo doooo mangler det magiske ord.")]
    public string Password { get; set; }
    public bool RememberMe { get; set; }
}
public class POSUserLogin : UserLoginModel
{
    /// <summary>
    /// Because the type is nullable, a missing register number is null and fails Required.
    /// </summary>
    [Required]
    public ulong? RegisterNumber { get; set; }
}

/*
 * Holds an Id, a flag that switches the Kompas integration on, and its token.
 */
namespace LorraDex.BlazorPlate.Models.General;

public class KompasIntegration
{
    public int Id { get; set; }
    public bool IsKompasIntegration { get; set; }
    public string KompasToken { get; set; }
}

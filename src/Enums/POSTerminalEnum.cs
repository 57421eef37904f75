/*
 * POS terminal choice: None is 0 and the default, then Bambora 1 and Mannuly 2.
 */
namespace LorraDex.BlazorPlate.Enums
{
    public enum POSTerminalEnum
    {
        None,
        Bambora,
        Mannuly
    }
}

/*
 * Mobile-pay mode for POS; None is 0 and is the default value.
 */
namespace LorraDex.BlazorPlate.Enums
{
    public enum POSMobilePayEnum
    {
        None,
        Mannuly
    }
}

/*
 * Three POS order actions with implicit values 0 to 2; PrintOrder is the default.
 */
namespace LorraDex.BlazorPlate.Enums
{
    public enum PosOrderType
    {
        PrintOrder,
        SendOrder,
        EmailOrder
    }
}

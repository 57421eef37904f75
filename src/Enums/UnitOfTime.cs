/*
 * Four time units, Minutes through Month, with implicit values 0 to 3.
 */
namespace LorraDex.BlazorPlate.Enums;

public enum UnitOfTime
{
    Minutes,
    Hours,
    Days,
    Month,
}

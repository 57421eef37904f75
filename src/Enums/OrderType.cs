/*
 * Five order kinds with implicit values 0 to 4; Sales is the default.
 */
namespace LorraDex.BlazorPlate.Enums;

public enum OrderType
{
    Sales,
    Cash,
    Recurring,
    Offer,
    Order
}

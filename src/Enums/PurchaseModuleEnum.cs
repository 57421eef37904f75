/*
 * The only member starts at 1, so the zero default names no module.
 */
namespace LorraDex.BlazorPlate.Enums;

public enum PurchaseModuleEnum
{
    SellaFen = 1
}

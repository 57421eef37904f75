/*
 * Two public, mutable static tax factors that any code in the process can read or reassign.
 */
namespace LorraDex.BlazorPlate.Helpers
{
    public static class GlobalVariable
    {
        public static double VoucherTaxPercantage = 0.80;
        public static double ItemTaxPercantage = 1.25;
    }
}

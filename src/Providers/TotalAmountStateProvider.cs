/*
 * Holds a total amount, splits it into a net part and a tax part, and raises OnChange after each
 * update.
 */
using LorraDex.BlazorPlate.Helpers;

namespace LorraDex.BlazorPlate.Providers;

public class TotalAmountStateProvider
{
    public double TotalAmount { get; private set; }
    public double TotalAmountWithoutTax { get; private set; }
    public double TaxAmount { get; private set; }

    public event Action OnChange;

    public void SetAmount(double amount)
    {
        TotalAmount = amount;
        // For example, with a divisor of 1.2, an amount of 120 gives 100 without tax and 20 as
        // tax.
        TotalAmountWithoutTax = amount/GlobalVariable.ItemTaxPercantage;
        TaxAmount = TotalAmount - TotalAmountWithoutTax;
        NotifyStateChanged();
    }

  
    private void NotifyStateChanged() => OnChange?.Invoke();
}

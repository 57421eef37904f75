/*
 * Payment request shape whose property names are lowercase exactly as written. The nested amounts
 * and custom data objects are created with each instance, so they are not null unless replaced.
 */
namespace LorraDex.BlazorPlate.Models.SellaFen.BamboraModel
{
    public class PaymentModel
    {
        public string? operationId { get; set; }
        public string? cashierId { get; set; }
        public bool printReceipt { get; set; }
        public bool manualEntry { get; set; }
        public Amounts amounts { get; set; } = new Amounts();
        public CustomData customData { get; set; } = new CustomData();
    }

    public class Amounts
    {
        public string? currencySymbol { get; set; }
        /// <summary>
        /// The @ prefix lets the C# keyword serve as the name; base is a double while tip and vat
        /// are whole numbers.
        /// </summary>
        public double @base { get; set; }
        public int tip { get; set; }
        public int vat { get; set; }
    }

    public class CustomData
    {
        public string CustomKey1 { get; set; }
        public string CustomKey2 { get; set; }
    }

}

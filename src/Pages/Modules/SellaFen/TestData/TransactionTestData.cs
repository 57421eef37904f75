/*
 * Holds three transaction records in a static list and returns them as an array copy from
 * GetTransactions. The monetary fields are strings, so any sum or comparison must parse them
 * first.
 */
using System.Net.NetworkInformation;

namespace LorraDex.BlazorPlate.Pages.Modules.SellaFen.TestData
{
    public class TransactionTestData
    {
        public int Id { get; set; }
        public string? Name { get; set; }
        public string? ReceiptNumber { get; set; }
        public string? Type { get; set; }
        /// <summary>
        /// DateCreated is nullable, and no entry below sets it, so every listed transaction has a
        /// null date.
        /// </summary>
        public DateTime? DateCreated { get; set; }
        /// <summary>
        /// In the entries, CashAmount 2500 plus CardAmount 100 plus InvoiceAmount 0 gives
        /// TotalAmount 2600, but nothing here enforces that sum.
        /// </summary>
        public string? CashAmount { get; set; }
        public string? CardAmount { get; set; }
        public string? InvoiceAmount { get; set; }
        public string? TotalAmount { get; set; }
        public string? TaxAmount { get; set; }
        /// <summary>
        /// In the entries, TotalAmount 2600 plus TaxAmount 400 gives 3000; this class neither
        /// computes nor checks that total.
        /// </summary>
        public string? TotalAmountWithTax { get; set; }
    }

    public class TransactionTestService
    {
        /// <summary>
        /// The three entries match except for Id, so ReceiptNumber 90454 repeats and cannot serve
        /// as a unique key in this list.
        /// </summary>
        public static List<TransactionTestData> TransactionsTest = new List<TransactionTestData>()
        {
            new TransactionTestData(){
                Id = 1,
                Name= "Super sej Gamer Pc",
                ReceiptNumber= "90454",
                Type= "Item",
                CashAmount= "2500",
                CardAmount= "100",
                InvoiceAmount= "0",
                TotalAmount= "2600",
                TaxAmount= "400",
                TotalAmountWithTax = "3000",
            },
            new TransactionTestData(){
                Id = 2,
                Name= "Super sej Gamer Pc",
                ReceiptNumber= "90454",
                Type= "Item",
                CashAmount= "2500",
                CardAmount= "100",
                InvoiceAmount= "0",
                TotalAmount= "2600",
                TaxAmount= "400",
                TotalAmountWithTax = "3000",
            },
            new TransactionTestData(){
                Id = 3,
                Name= "Super sej Gamer Pc",
                ReceiptNumber= "90454",
                Type= "Item",
                CashAmount= "2500",
                CardAmount= "100",
                InvoiceAmount= "0",
                TotalAmount= "2600",
                TaxAmount= "400",
                TotalAmountWithTax = "3000",
            },
        };
        public IEnumerable<TransactionTestData> GetTransactions()
        {
            return TransactionsTest.ToArray();
        }
    }
}

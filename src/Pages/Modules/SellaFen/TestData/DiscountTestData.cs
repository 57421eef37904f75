/*
 * Supplies two named discounts from a static list, copied into a new array on each GetDiscounts
 * call.
 */
using System.Net.NetworkInformation;

namespace LorraDex.BlazorPlate.Pages.Modules.SellaFen.TestData
{
    public class DiscountTestData
    {
        public int Id { get; set; }
        /// <summary>
        /// This is an int, so a discount is a whole percentage such as 10 or 5, and fractional
        /// percentages cannot be stored.
        /// </summary>
        public int DiscountPercent { get; set; }
        public String? Name { get; set; }
    }

    public class DiscountTestService
    {
        public static List<DiscountTestData> DiscountsTest = new List<DiscountTestData>()
        {
            new DiscountTestData(){
                Id = 1,
                Name = "Medarbejder Rabat",
                DiscountPercent = 10,
            },
            new DiscountTestData(){
                Id = 2,
                Name = "VIP Rabat",
                DiscountPercent = 5,
            },
        };
        public IEnumerable<DiscountTestData> GetDiscounts()
        {
            return DiscountsTest.ToArray();
        }
    }}

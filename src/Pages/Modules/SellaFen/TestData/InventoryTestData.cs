/*
 * Keeps four inventory items, each with a name and a sales price, in a static list and returns an
 * array copy of it from GetInventories.
 */
using System.Net.NetworkInformation;

namespace LorraDex.BlazorPlate.Pages.Modules.SellaFen.TestData
{
    public class InventoryTestData
    {
        public int Id { get; set; }
        public string? Name { get; set; }
        /// <summary>
        /// SalesPrice is a double, so prices can carry fractions such as 95.5, and integer literals
        /// like 25 convert implicitly to 25.0.
        /// </summary>
        public double SalesPrice { get; set; }
    }

    public class InventoryTestService
    {
        public static List<InventoryTestData> InventoriesTest = new List<InventoryTestData>()
        {
            new InventoryTestData(){
                Id = 1,
                Name = "Sodavand (Coca Cola)",
                SalesPrice = 25,
            },
            new InventoryTestData(){
                Id = 2,
                Name = "Silikone handsker 50 pak",
                SalesPrice = 95.5,
            },
            new InventoryTestData(){
                Id = 3,
                Name = "Motorcykel Honda vf 250 Plastmodel 50 X 20",
                SalesPrice = 150,
            },
            new InventoryTestData(){
                Id = 4,
                Name = "Testdata",
                SalesPrice = 250,
            },
        };
        public IEnumerable<InventoryTestData> GetInventories()
        {
            // Each call builds a new array, so items added to the list after a call do not appear
            // in an array that was already returned.
            return InventoriesTest.ToArray();
        }
    }
}

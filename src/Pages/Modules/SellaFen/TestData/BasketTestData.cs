/*
 * Holds a fixed list of five baskets in a static field and hands out copies of it through
 * GetBaskets. The list is built once and shared by every BasketTestService instance.
 */
using System.Net.NetworkInformation;

namespace LorraDex.BlazorPlate.Pages.Modules.SellaFen.TestData
{
    public class BasketTestData
    {
        public int Id { get; set; }
        public string? Name { get; set; }
        public int BasketNumber { get; set; }
    }

    public class BasketTestService
    {
        /// <summary>
        /// This field is static and public, so any code can change the list directly, and every
        /// later GetBaskets call will reflect the change. In each entry, Id and BasketNumber hold
        /// the same value, from 1 to 5.
        /// </summary>
        public static List<BasketTestData> BasketsTest = new List<BasketTestData>()
        {
            new BasketTestData(){
                Id = 1,
                Name = "Bord 1",
                BasketNumber = 1,
            },
            new BasketTestData(){
                Id = 2,
                Name = "Bord 2",
                BasketNumber = 2,
            },
            new BasketTestData(){
                Id = 3,
                Name = "Bord 3",
                BasketNumber = 3,
            },
            new BasketTestData(){
                Id = 4,
                Name = "Bon 1",
                BasketNumber = 4,
            },
            new BasketTestData(){
                Id = 5,
                Name = "Bon 2",
                BasketNumber = 5,
            }
        };
        public IEnumerable<BasketTestData> GetBaskets()
        {
            // ToArray copies the list, so callers cannot add or remove baskets through the result,
            // but the entries are the same objects.
            return BasketsTest.ToArray();
        }
    }
}

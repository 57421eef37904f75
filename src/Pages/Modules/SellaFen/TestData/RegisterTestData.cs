/*
 * Provides two registers from a static list, which GetRegisters returns as a new array copy on
 * each call.
 */
using System.Net.NetworkInformation;

namespace LorraDex.BlazorPlate.Pages.Modules.SellaFen.TestData
{
    public class RegisterTestData
    {
        public int Id { get; set; }
        public string? RegisterName { get; set; }
        public int RegisterNumber { get; set; }
    }

    public class RegisterTestService
    {
        /// <summary>
        /// Both entries have the name "test", so RegisterNumber (1 or 2) or Id tells them apart,
        /// not RegisterName; the list is static and shared by all instances.
        /// </summary>
        public static List<RegisterTestData> RegistersTest = new List<RegisterTestData>()
        {
            new RegisterTestData(){
                Id = 1,
                RegisterName = "test",
                RegisterNumber = 1,
            },
            new RegisterTestData(){
                Id = 2,
                RegisterName = "test",
                RegisterNumber = 2,
            },
        };
        public IEnumerable<RegisterTestData> GetRegisters()
        {
            return RegistersTest.ToArray();
        }
    }
}

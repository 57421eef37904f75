/*
 * Keeps one terminal's connection details in a static list and returns an array copy of it from
 * GetTerminals.
 */
using System.Net.NetworkInformation;

namespace LorraDex.BlazorPlate.Pages.Modules.SellaFen.TestData
{
    public class TerminalTestData
    {
        public int Id { get; set; }
        public string? TerminalName { get; set; }
        /// <summary>
        /// The address is held as plain text, and the property itself does no parsing or validation
        /// of it.
        /// </summary>
        public string? TerminalIPAddress { get; set; }
        public string? TerminalID { get; set; }
        public string? TerminalPass { get; set; }

    }

    public class TerminalTestService
    {
        public static List<TerminalTestData> TerminalsTest = new List<TerminalTestData>()
        {
            new TerminalTestData(){
                Id = 1,
                TerminalName = "Test",
                TerminalIPAddress = "127.0.0.1",
                TerminalID = "term1",
                TerminalPass = "testpassword",
            },
        };
        public IEnumerable<TerminalTestData> GetTerminals()
        {
            // With the single entry, the returned array has length one until the static list is
            // changed.
            return TerminalsTest.ToArray();
        }
    }
}

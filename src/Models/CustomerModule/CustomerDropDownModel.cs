/*
 * Dropdown entry whose CustomerWithName gives "C1 - Acme"; a null part becomes empty text.
 */
namespace LorraDex.BlazorPlate.Models.CustomerModule
{
    public class CustomerDropDownModel
    {
        public string Customer { get; set; }
        public string Name { get; set; }
        public string CustomerWithName { get { return Customer + " - " + Name; } }
    }
}

namespace LorraDex.BlazorPlate.Models.CustomerModule
{
    public class Customers
    {
        /// <summary>
        /// The customer number, the key the API looks customers up by.
        /// </summary>
        public string Customer { get; set; }
        public string Name { get; set; }
        public string Address1 { get; set; }
        public string PostalCode { get; set; }
        public string City { get; set; }
        public string Phone { get; set; }
        public string Email { get; set; }
        public string TaxNo { get; set; }
        public string Country { get; set; }
    }
}

/*
 * Keeps four customer records in a static list and returns an array copy of it from GetCustomers.
 * The list is shared by all service instances for as long as the process runs.
 */
using System.Net.NetworkInformation;

namespace LorraDex.BlazorPlate.Pages.Modules.SellaFen.TestData;

public class CustomerTestData
{
    /// <summary>
    /// Id is a string, so identifiers keep their digits exactly as written and are compared as
    /// text, not as numbers.
    /// </summary>
    public string? Id { get; set; }
    public string? Name { get; set; }
    public string? Address { get; set; }
    public string? Zip { get; set; }
    public string? City { get; set; }
    public string? Phone { get; set; }
}

public class CustomerTestService
{
    /// <summary>
    /// The four entries differ only in Id, and every other field is the same, so Id is the only way
    /// to tell them apart.
    /// </summary>
    public static List<CustomerTestData> CustomersTest = new List<CustomerTestData>()
    {
        new CustomerTestData()
        {
            Id = "3535345",
            Name = "Hans Testesen",
            Address = "Prøvevej 1",
            Zip = "7100",
            City = "Vejle Ø",
            Phone = "88888888"
        },
        new CustomerTestData()
        {
            Id = "35353451",
            Name = "Hans Testesen",
            Address = "Prøvevej 1",
            Zip = "7100",
            City = "Vejle Ø",
            Phone = "88888888"
        },
        new CustomerTestData()
        {
            Id = "3535315",
            Name = "Hans Testesen",
            Address = "Prøvevej 1",
            Zip = "7100",
            City = "Vejle Ø",
            Phone = "88888888"
        },
        new CustomerTestData()
        {
            Id = "3531345",
            Name = "Hans Testesen",
            Address = "Prøvevej 1",
            Zip = "7100",
            City = "Vejle Ø",
            Phone = "88888888"
        },
    };
    public IEnumerable<CustomerTestData> GetCustomers()
    {
        // Returns a new array in list order; changing a property on a returned element also
        // changes the shared entry.
        return CustomersTest.ToArray();
    }
}

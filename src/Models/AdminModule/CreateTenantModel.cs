/*
 * Groups what a tenant sign-up collects: the tenant's name, database name and address, the
 * purchased modules, the company's address and contact fields, and its administrator's name,
 * phones and credentials. The model carries no validation attributes, so any checks happen in the
 * form or the API.
 */
using LorraDex.BlazorPlate.Enums;

namespace LorraDex.BlazorPlate.Models.AdminModule
{
    /// <summary>
    /// The tenant sign-up form: the company, its administrator, and what the new tenant gets.
    /// </summary>
    public class CreateTenantModel
    {
        public string Id { get; set; }
        public string Name { get; set; }
        /// <summary>
        /// DbName and TenantUrl are stored exactly as given; nothing here derives them from Name.
        /// </summary>
        public string DbName { get; set; }
        public string TenantUrl { get; set; }
        public PurchaseModuleEnum ModulePurchase { get; set; }
        public string CompanyName { get; set; }
        public string Address { get; set; }
        public string Zip { get; set; }
        public string City { get; set; }
        public string Country { get; set; }
        public string CompanyPhone { get; set; }
        public string WebPage { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string DirectPhone { get; set; }
        public string MobilPhone { get; set; }
        public string Email { get; set; }
        public string PassWord { get; set; }
        public string UserId { get; set; }
        public string UserPassword { get; set; }
    }
}

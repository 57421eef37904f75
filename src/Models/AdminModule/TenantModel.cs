/*
 * Describes a tenant: its database name, card token, trial and subscription state, custom URL,
 * modification audit and user count. SubscriptionDate, ModifiedBy and ModifiedOn are nullable,
 * while CreatedOn always holds a value.
 */
using System;

namespace LorraDex.BlazorPlate.Models.AdminModule
{
    public class TenantModel
    {
        public Guid Id { get; set; }
        public string Name { get; set; }
        public string DbName { get; set; }
        public string CardToken { get; set; }
        public bool IsTrial { get; set; }
        public DateTime? SubscriptionDate { get; set; }
        public string CustomUrl { get; set; }
        public DateTime CreatedOn { get; set; }
        public string? ModifiedBy { get; set; }
        public DateTime? ModifiedOn { get; set; }
        public int UserCount { get; set; }
    }
}

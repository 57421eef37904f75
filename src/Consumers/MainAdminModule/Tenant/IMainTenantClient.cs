/*
 * Declares tenant administration: listing all tenants, sign-up and creation through
 * CreateTenantModel, a name check and deletion by Guid.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using LorraDex.BlazorPlate.Models;
using LorraDex.BlazorPlate.Models.AdminModule;

namespace LorraDex.BlazorPlate.Consumers.MainAdminModule.Tenant
{
    public interface IMainTenantClient
    {
        Task<ResponseModel<List<TenantModel>>> GetAllTenants();
        Task<ResponseModel<CreateTenantModel>> SignUpUser(CreateTenantModel userSignUp);
        Task<ResponseModel<CreateTenantModel>> CreateTenant(CreateTenantModel createTenant);
        /// <summary>
        /// Takes a name and a nullable tenant Guid, and answers with a string rather than a bool.
        /// </summary>
        Task<ResponseModel<string>> IsTenantNameExists(string tenantName, Guid? tenantId);
        Task<ResponseModel<object>> DeleteTenant(Guid id);

    }
}

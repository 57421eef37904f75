/*
 * Contract for user administration: fetch one user for editing, list users, create, update and
 * delete, plus reading a user's permissions and granting or revoking them through a single
 * command. Most calls take feature query or command objects and return ApiResponseWrapper results.
 */
using LorraDex.BlazorPlate.Features.Identity.Users.Commands.CreateUser;
using LorraDex.BlazorPlate.Features.Identity.Users.Commands.GrantOrRevokeUserPermissions;
using LorraDex.BlazorPlate.Features.Identity.Users.Commands.UpdateUser;
using LorraDex.BlazorPlate.Features.Identity.Users.Queries.GetUserForEdit;
using LorraDex.BlazorPlate.Features.Identity.Users.Queries.GetUserPermissions;
using LorraDex.BlazorPlate.Features.Identity.Users.Queries.GetUsers;
using LorraDex.BlazorPlate.Models;
using LorraDex.BlazorPlate.Models.UserModule;

namespace LorraDex.BlazorPlate.Contracts.Consumers;

public interface IUsersClient
{
    Task<ApiResponseWrapper<UserForEdit>> GetUser(GetUserForEditQuery request);
    Task<ApiResponseWrapper<UsersResponse>> GetUsers(GetUsersQuery request);
    Task<ApiResponseWrapper<CreateUserResponse>> CreateUser(CreateUserCommand request);
    Task<ApiResponseWrapper<string>> UpdateUser(UpdateUserCommand request);
    Task<ApiResponseWrapper<string>> DeleteUser(string id);
    Task<ApiResponseWrapper<UserPermissionsResponse>> GetUserPermissions(GetUserPermissionsQuery request);
    Task<ApiResponseWrapper<string>> GrantOrRevokeUserPermissions(GrantOrRevokeUserPermissionsCommand request);
    /// <summary>
    /// Unlike the other members, this returns a ResponseModel rather than an ApiResponseWrapper,
    /// and it takes a bare string user id instead of a query object.
    /// </summary>
    Task<ResponseModel<AppUser>> GetUserById(string userId);
}

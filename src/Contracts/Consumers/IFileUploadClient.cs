/*
 * Declares a file upload that takes ready-built multipart form content and returns a
 * FileUploadResponse in an ApiResponseWrapper.
 */
using System.Net.Http;
using System.Threading.Tasks;
using LorraDex.BlazorPlate.Features.FileUpload;
using LorraDex.BlazorPlate.Models;

namespace LorraDex.BlazorPlate.Contracts.Consumers
{
    public interface IFileUploadClient
    {
        Task<ApiResponseWrapper<FileUploadResponse>> UploadFile(MultipartFormDataContent request);
    }
}

/*
 * Declares an empty file-upload response type that carries no fields.
 */
namespace LorraDex.BlazorPlate.Features.FileUpload;

public class FileUploadResponse
{
}

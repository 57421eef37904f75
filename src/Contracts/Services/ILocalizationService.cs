/*
 * Looks up a localized string by its key, synchronously.
 */
namespace LorraDex.BlazorPlate.Contracts.Services;

public interface ILocalizationService
{
    string GetString(string key);
}

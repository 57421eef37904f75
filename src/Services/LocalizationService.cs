using LorraDex.AppResources;
using LorraDex.BlazorPlate.Contracts.Services;

namespace LorraDex.BlazorPlate.Services;

public class LocalizationService : ILocalizationService
{
    /// <summary>
    /// The text of a key of AppResources/Resource.resx in the current UI culture.
    /// </summary>
    public string GetString(string key)
    {
        return Resource.ResourceManager.GetString(key, Resource.Culture);
    }
}

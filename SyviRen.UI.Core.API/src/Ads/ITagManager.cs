/*
 * Contract for tag overrides: it hands out a copy of the override dictionary, looks up a string by
 * key asynchronously, and saves a dictionary, returning a bool.
 */
using Cyrodor.UI.Core.API;
using System.Threading.Tasks;
using System.Collections.Immutable;

namespace SyviRen.UI.Core.API.Ads
{
    public interface ITagManager
    {
        ImmutableDictionary<string, TagOverrideData> GetTagOverrideDictionaryCopy();
        Task<string> GetString(string key);
        bool SaveTagOverride(ImmutableDictionary<string, TagOverrideData> overrideDictionary);
    }
}

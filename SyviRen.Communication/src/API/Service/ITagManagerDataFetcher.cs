using System;
using System.Threading.Tasks;

namespace SyviRen.Communication.API.Service
{
    /// <summary>
    /// Tag manager data fetcher.
    /// </summary>
    public interface ITagManagerDataFetcher : IDisposable
    {
        /// <summary>
        /// Fetch this instance.
        /// </summary>
        /// <returns>A promise with result Tag manager data.</returns>
        Task<TagManagerData> Fetch();
    }
}

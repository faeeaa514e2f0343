/*
 * Reports the local network as available on every check, synchronously.
 */
using System.Threading.Tasks;

using SyviRen.Core.Cast;

namespace SyviRen.Android
{
    public class LocalNetworkAvailability : ILocalNetworkAvailability
    {
	    public Task<bool> Check()
        { 
            return Task.FromResult(true);
        }
    }
}

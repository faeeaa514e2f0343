/*
 * Declares an asynchronous Initialize that yields an InitSessionResult, and a Reset call.
 */
using System.Threading.Tasks;

namespace SyviRen.Core.Setup
{
    public interface ISKCoreInitializer
    {
        Task<InitSessionResult> Initialize();

        void Reset();
    }
}

/*
 * Runs session initialization asynchronously, returns its result, and offers a Reset operation.
 */
using System.Threading.Tasks;

namespace SyviRen.UI.Core.Implementation
{
    public interface ISKCoreInitializer
    {
        Task<InitSessionResult> Initialize();

        void Reset();
    }
}

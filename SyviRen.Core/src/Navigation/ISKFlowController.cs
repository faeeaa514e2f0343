/*
 * Extends the controller with an awaitable ExecutionTask yielding a bool, a way to reset
 * execution, and a remove-on-finish flag.
 */
using System.Threading.Tasks;
using Cyrodor.UI.Core.API.Controller;

namespace SyviRen.Core.Navigation
{
    public interface ISKFlowController : ISKController
    {
        bool RemoveFromNavigationOnFinish { get; set; }

        void ResetExecution();

        Task<bool> ExecutionTask { get; }
    }
}

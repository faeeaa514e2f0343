/*
 * Declares a flow transition: ShouldTransition gates it, ExecuteTransition runs it against a
 * FlowContext, and CancellationFlow sets cancel behaviour.
 */
using System.Threading.Tasks;
using SyviRen.Core.Model;

namespace SyviRen.Core.Navigation
{
    public interface ITransition
    {
        bool ShouldTransition { get; }

        CancellationFlow CancellationFlow { get; set; }
        bool GoBackEnabled { get; set; }

        Task<bool> ExecuteTransition(FlowContext context);
    }
}

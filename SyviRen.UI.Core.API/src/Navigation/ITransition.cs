/*
 * Declares a boolean check delegate and a transition that runs asynchronously against a
 * FlowContext and returns a bool. The transition also has a settable cancellation policy and
 * go-back flag.
 */
using System.Threading.Tasks;
using Cyrodor.UI.Core.API.Notification;
using SyviRen.UI.Core.API.Navigation.Flow;

namespace SyviRen.UI.Core.API.Navigation
{
    public delegate bool TransitionCheck();

    public interface ITransition
    {
        bool ShouldTransition { get; }

        CancellationFlow CancellationFlow { get; set; }
        bool GoBackEnabled { get; set; }
        Task<bool> ExecuteTransition(FlowContext context);
    }
}

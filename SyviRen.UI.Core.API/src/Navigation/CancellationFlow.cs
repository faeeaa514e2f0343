/*
 * Lists three responses to a cancellation: stop, continue, or go back.
 */
using Cyrodor.UI.Core.API.Notification;

namespace SyviRen.UI.Core.API.Navigation
{
    public enum CancellationFlow
    {
        StopFlow,
        ContinueFlow,
        GoBack
    }
}

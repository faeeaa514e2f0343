/*
 * Lists what a flow does when cancelled: stop, continue or go back.
 */
namespace SyviRen.Core.Navigation
{
    public enum CancellationFlow
    {
        StopFlow,
        ContinueFlow,
        GoBack
    }
}

/*
 * Lifecycle states of a timer: unset, set, started, paused, elapsed.
 */
namespace Cyrodor.UI.Core.API.Utils.Time
{
    public enum TimerState
    {
        Unset,
        Set,
        Paused,
        Elapsed,
        Started
    }
}

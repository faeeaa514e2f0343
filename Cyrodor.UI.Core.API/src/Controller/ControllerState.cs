/*
 * Controller states, one for each of IController's pause, resume, transition-complete and dispose
 * steps.
 */
namespace Cyrodor.UI.Core.API.Controller
{
    public enum ControllerState
    {
        Paused,
        PauseTransitionCompleted,
        Resumed,
        ResumeTransitionCompleted,
        Disposed
    }
}

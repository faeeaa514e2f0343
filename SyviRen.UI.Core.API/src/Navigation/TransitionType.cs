/*
 * Lists the transition targets: a state, a flow or a task.
 */
namespace SyviRen.UI.Core.API.Navigation
{
    public enum TransitionType
    {
        ToState,
        ToFlow,
        ToTask
    }
}

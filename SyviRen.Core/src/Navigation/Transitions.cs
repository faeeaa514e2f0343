/*
 * Declares a parameterless bool check delegate and the three kinds of transition target.
 */
using SyviRen.Core.Model;
using SyviRen.Core.Navigation.Flow;

namespace SyviRen.Core.Navigation
{
    public delegate bool TransitionCheck();

    public enum TransitionType
    {
        ToState,
        ToFlow,
        ToTask
    }
}

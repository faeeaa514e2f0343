/*
 * Creates ITimer instances so that callers need not construct timers themselves.
 */
namespace Cyrodor.UI.Core.API.Utils.Time
{
    public interface ITimerFactory
    {
        ITimer CreateTimer();
    }
}

/*
 * Declares start, stop and cancel hooks, each receiving a LogPlayItem.
 */
using Communication.Galaxie.Request.Parameters;

namespace SyviRen.Core.Logging.Play
{
    public interface ILogPlayStrategy
    {
        void Cancel(LogPlayItem item);
        void OnLogStart(LogPlayItem item);
        void OnLogStop(LogPlayItem item);
    }
}

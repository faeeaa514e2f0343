/*
 * Single entry point for terminating the running application.
 */
namespace Cyrodor.UI.Core.API.Utils
{
    public interface IAppKiller
    {
        void KillApp();
    }
}

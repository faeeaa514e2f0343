/*
 * Declares helpers that start the login or subscription flow while logging a source ID, and
 * exposes the ICommandManager they sit on.
 */
using SyviRen.Core.Controller.Login;
using SyviRen.Core.Logging;
using SyviRen.Core.Model;
using SyviRen.Core.Navigation.Flow;

namespace SyviRen.Core.Navigation
{
    public interface IFlowNavigationHelper
    {
        ICommandManager CommandManager { get; }
        void StartLoginFlowWithLog(string sourceId, LoginViewMode mode);
        void StartSubscriptionFlowWithLog(string sourceId);
    }
}

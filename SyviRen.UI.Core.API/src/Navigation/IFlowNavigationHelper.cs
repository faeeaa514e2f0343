/*
 * Declares shortcuts that start the login flow in a given mode or the subscription flow, each
 * taking a source id, plus access to a command manager.
 */
using Cyrodor.UI.Core.API.Notification;
using SyviRen.UI.Core.API.Controller.Login;

namespace SyviRen.UI.Core.API.Navigation
{
    public interface IFlowNavigationHelper
    {
        #region Properties

        ICommandManager CommandManager { get; }

        #endregion

        #region Public Methods

        void StartLoginFlowWithLog(string sourceId, LoginViewMode mode);

        void StartSubscriptionFlowWithLog(string sourceId);

        #endregion
    }
}

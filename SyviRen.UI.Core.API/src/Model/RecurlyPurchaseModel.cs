/*
 * Passes purchase redirect URLs to the deep-link manager and runs the resulting action only when
 * it is a refresh.
 */
using SyviRen.UI.Core.API.DeepLink;
using SyviRen.UI.Core.Implementation.Model;
using Cyrodor.UI.Core.API.Threading;

namespace SyviRen.UI.Core.API.Model
{
    public class RecurlyPurchaseModel : LoadingModel
    {
        #region Variables

        private readonly IDeepLinkManager deepLinkManager;

        #endregion Variables

        #region Build

        public RecurlyPurchaseModel(IUIThreadQueue uiThread, IDeepLinkManager deeoLinkManager) : base(uiThread)
        {
            deepLinkManager = InstanceHolder.Hold(deeoLinkManager);
        }

        #endregion Build

        #region Read

        public bool HandleRedirectUrl(string url)
        {
            DeepLinkAction action = deepLinkManager.HandleUrl(url);

            // Returns true after executing a Refresh action; any other action type is neither run
            // nor reported as handled.
            if (action.ActionType == DeepLinkActionType.Refresh)
            {
                action.Execute();
                return true;
            }
            return false;
        }

        #endregion Read
    }
}

/*
 * Declares a navigator that starts a flow and awaits its FlowResult. Flows receive this navigator
 * in Start, which gives them the factory and command manager.
 */
using System.Threading.Tasks;
using Cyrodor.UI.Core.API.Notification;
using SyviRen.UI.Core.API.Navigation.Flow;

namespace SyviRen.UI.Core.API.Navigation
{
    public interface IFlowNavigator
    {
        #region Properties

        IFlowFactory FlowFactory { get; }

        ICommandManager CommandManager { get; }

        #endregion

        #region Public Methods

        Task<FlowResult> StartFlow(IFlow flow);

        #endregion
    }
}

/*
 * Bundles the navigation, singing, popup-menu and contextual-menu services that list controllers
 * need, and passes the dialog presenter on to ControllerConstructorParams. The constructor stores
 * each service once in a get-only property, so one parameter object carries all five dependencies.
 */
using SyviRen.Core.Navigation;
using SyviRen.Core.Popup;
using SyviRen.Core.Player;
using Cyrodor.UI.Core.API.Dialog;

namespace SyviRen.Core.Controller
{
    public class ListBaseControllerParams : ControllerConstructorParams
    {
        public ListBaseControllerParams(IFlowNavigationHelper flowNavigationHelper, ISingManager singManager, IPopupMenuBuilder popupMenuBuilder, IContextualMenuHelper contextualMenuHelper, IDialogPresenter dialogPresenter)
            : base(dialogPresenter)
        {
            FlowNavigationHelper = flowNavigationHelper;
            SingManager = singManager;
            PopupMenuBuilder = popupMenuBuilder;
            ContextualMenuHelper = contextualMenuHelper;
        }

        public IContextualMenuHelper ContextualMenuHelper { get; }

        public IFlowNavigationHelper FlowNavigationHelper{ get; }

        public IPopupMenuBuilder PopupMenuBuilder { get; }

        public ISingManager SingManager { get; }
    }
}

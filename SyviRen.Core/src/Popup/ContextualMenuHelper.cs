/*
 * Shows popup menus through one shared contextual menu. Each public method asks the view builder
 * for a specific menu view and passes HideMenu as its close callback. ShowPopupMenu then registers
 * the menu with the menu service, sets the anchor and view, and shows it. Because the same
 * contextual menu object is reused, showing a new menu replaces the anchor and view of the
 * previous one. The song popup picks a tablet or full-screen layout, and it withholds the
 * subscribe action from the premium and premium trial plans.
 */
using System;
using System.Collections.Generic;
using Communication.Galaxie;
using Communication.Galaxie.Model;
using SyviRen.Core.Accounts;
using SyviRen.Core.Component;
using SyviRen.Core.Player;
using Cyrodor.UI.Core.API.Utils;
using Cyrodor.UI.Core.API.Component.ContextualMenu;
using Cyrodor.UI.Core.API.Menu;
using Cyrodor.UI.Core.API.UIElement;

namespace SyviRen.Core.Popup
{
    public class ContextualMenuHelper : IContextualMenuHelper
    {
        /// <summary>
        /// Single menu instance, reused for every popup and hidden by HideMenu.
        /// </summary>
        private readonly IContextualMenu contextualMenu;
        private readonly IMenuService menuService;
        private readonly IContextualMenuViewBuilder contextualMenuViewBuilder;
        private readonly IAccount account;
        private readonly ILimitedFeaturePopup limitedFeaturePopup;

        /// <summary>
        /// Every dependency is required; a null argument throws ArgumentNullException naming that
        /// parameter.
        /// </summary>
        public ContextualMenuHelper(
            IContextualMenuViewBuilder contextualMenuViewBuilder,
            IContextualMenu contextualMenu,
            IMenuService menuService,
            IAccount account,
            ILimitedFeaturePopup limitedFeaturePopup)
        {
            this.contextualMenu = contextualMenu ?? throw new ArgumentNullException("contextualMenu");
            this.contextualMenuViewBuilder = contextualMenuViewBuilder ?? throw new ArgumentNullException("contextualMenuViewBuilder");
            this.menuService = menuService ?? throw new ArgumentNullException("menuService");
            this.account = account ?? throw new ArgumentNullException("account");
            this.limitedFeaturePopup = limitedFeaturePopup ?? throw new ArgumentNullException("limitedFeaturePopup");
        }

        public void ShowGenericMenu(IList<PopupMenuItem> popupMenuItems, IAnchor anchorView)
        {
            ShowPopupMenu(
                contextualMenuViewBuilder.CreateGenericContextualMenu(popupMenuItems, HideMenu),
                anchorView);
        }

        public void ShowPartyMixPlayMenu(
            IList<PopupMenuItem> popupMenuItems,
            IAnchor anchorView,
            KaraokePartyMix partyMixItem,
            ISongQueue songQueue)
        {
            ShowPopupMenu(
                contextualMenuViewBuilder.CreatePartyMixPlayMenu(popupMenuItems, partyMixItem,songQueue, HideMenu),
                anchorView
            );
        }

        public void ShowPlayerContextualMenu(
            IAnchor anchorView,
            KaraokeMixType mixType,
            KaraokeThemeType themeType,
            Action<KaraokeMixType, KaraokeThemeType> applyVideoChangesAction,
            Action dismissAction)
        {
            // The builder gets a wrapped dismiss callback instead of HideMenu, so the caller's
            // dismissAction (which may be null) runs before the menu is hidden.
            ShowPopupMenu(
                contextualMenuViewBuilder.CreatePlayerContextualMenu(
                    mixType,
                    themeType,
                    applyVideoChangesAction,
                    () =>
                    {
                        dismissAction?.Invoke();
                        HideMenu();
                    },
                    limitedFeaturePopup),
                anchorView);
        }

        public void ShowSongPopup(IList<PopupMenuItem> popupMenuItems, IAnchor anchorView, KaraokeSong song,
            Action subscribeNowAction)
        {
            // The subscribe action is offered only to non-subscribers; all others get null.
            var mySubscribeNowAction = account.SubscriptionPlan != SubscriptionPlan.Premium && account.SubscriptionPlan != SubscriptionPlan.PremiumTrial ? subscribeNowAction : null;

            // Tablets get the anchored contextual layout and other devices the full-screen one;
            // both receive the same items, the same song and the same filtered subscribe action.
            var popupMenu =  DeviceUtils.IsTablet ?
                contextualMenuViewBuilder.CreateSongContextualMenu(popupMenuItems, song, mySubscribeNowAction, HideMenu) :
                contextualMenuViewBuilder.CreateSongFullScreenMenu(popupMenuItems, song, mySubscribeNowAction, HideMenu);

            ShowPopupMenu(popupMenu, anchorView);
        }

        private void HideMenu()
        {
            contextualMenu.HideMenu(true);
        }

        private void ShowPopupMenu(IUIElement menuView, IAnchor anchor)
        {
            // Registers the menu with the menu service on every show, before the anchor and view
            // are set and ShowMenu is called, so the menu shown uses this call's anchor and view.
            menuService.AddMenu(contextualMenu);

            contextualMenu.Anchor = anchor;
            contextualMenu.ContextualMenuView = menuView;

            contextualMenu.ShowMenu();
        }
    }
}

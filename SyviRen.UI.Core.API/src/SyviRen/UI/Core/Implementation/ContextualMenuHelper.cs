/*
 * Shows contextual popup menus anchored to a UI element. Each public method asks the view builder
 * for a view that suits the content. ShowPopupMenu then registers the single shared
 * IContextualMenu with the menu service, sets its anchor and view, and shows it. Every built view
 * gets HideMenu as its close callback, so one menu instance is reused and closed the same way
 * whatever it holds. Song menus vary by tablet versus other devices and by the account's
 * subscription plan.
 */
using Communication.Galaxie;
using Communication.Galaxie.Model;
using SyviRen.Core.API;
using SyviRen.UI.Core.API;
using SyviRen.UI.Core.API.Component;
using Cyrodor.UI.Core.API.Component.ContextualMenu;
using Cyrodor.UI.Core.API.Menu;
using Cyrodor.UI.Core.API.UIElement;
using Cyrodor.UI.Core.API.Utils;
using System;
using System.Collections.Generic;

namespace SyviRen.UI.Core.Implementation {
    public class ContextualMenuHelper : IContextualMenuHelper
    {
        private readonly IAccount account;
        private readonly IContextualMenu contextualMenu;
        private readonly IContextualMenuViewBuilder contextualMenuViewBuilder;
        private readonly IMenuService menuService;
        private readonly ILimitedFeaturePopup limitedFeaturePopup;

        /// <summary>
        /// Every dependency is required, and a null argument throws ArgumentNullException before
        /// the helper can be used.
        /// </summary>
        public ContextualMenuHelper(IContextualMenuViewBuilder contextualMenuViewBuilder, IContextualMenu contextualMenu, IMenuService menuService, IAccount account, ILimitedFeaturePopup limitedFeaturePopup)
        {
            this.contextualMenu = contextualMenu ?? throw new ArgumentNullException(nameof(contextualMenu));
            this.contextualMenuViewBuilder = contextualMenuViewBuilder ?? throw new ArgumentNullException(nameof(contextualMenuViewBuilder));
            this.menuService = menuService ?? throw new ArgumentNullException(nameof(menuService));
            this.account = account ?? throw new ArgumentNullException(nameof(account));
            this.limitedFeaturePopup = limitedFeaturePopup ?? throw new ArgumentNullException(nameof(limitedFeaturePopup));
        }

        public void ShowGenericMenu(IList<PopupMenuItem> popupMenuItems, IAnchor anchorView)
        {
            ShowPopupMenu(contextualMenuViewBuilder.CreateGenericContextualMenu(popupMenuItems, HideMenu), anchorView);
        }

        public void ShowPartyMixPlayMenu(IList<PopupMenuItem> popupMenuItems, IAnchor anchorView, KaraokePartyMix partyMixItem, ISongQueue songQueue)
        {
            ShowPopupMenu(contextualMenuViewBuilder.CreatePartyMixPlayMenu(popupMenuItems, partyMixItem, songQueue, HideMenu), anchorView);
        }

        public void ShowPlayerContextualMenu(IAnchor anchorView, KaraokeMixType mixType, KaraokeThemeType themeType, Action<KaraokeMixType, KaraokeThemeType> applyVideoChangesAction, Action dismissAction)
        {
            // This close callback runs the caller's dismissAction first, if any, and then hides
            // the menu, so the caller sees the dismissal before the menu goes away.
            ShowPopupMenu(contextualMenuViewBuilder.CreatePlayerContextualMenu(mixType, themeType, applyVideoChangesAction, () => {
                dismissAction?.Invoke();
                HideMenu();
            }, limitedFeaturePopup), anchorView);
        }

        public void ShowSongPopup(IList<PopupMenuItem> popupMenuItems, IAnchor anchorView, KaraokeSong song, Action subscribeNowAction)
        {

            // The subscribe action reaches the builder only when the account has no plan. For any
            // other plan the builder gets null, even if the caller passed an action.
            var subscribeAction = account.SubscriptionPlan == SubscriptionPlan.None ? subscribeNowAction : null;

            // Tablets get the anchored contextual variant, and all other devices get the
            // full-screen variant. Both receive the same items, song and subscribe action.
            ShowPopupMenu(DeviceUtils.IsTablet
                ? contextualMenuViewBuilder.CreateSongContextualMenu(popupMenuItems, song, subscribeAction, HideMenu)
                : contextualMenuViewBuilder.CreateSongFullScreenMenu(popupMenuItems, song, subscribeAction, HideMenu),
                anchorView);
        }

        private void HideMenu()
        {
            contextualMenu.HideMenu(true);
        }

        /// <summary>
        /// AddMenu runs on every show, even for the same instance. The anchor and view are set
        /// before ShowMenu, so the menu is shown with the current content and position.
        /// </summary>
        private void ShowPopupMenu(IUIElement menuView, IAnchor anchor)
        {
            menuService.AddMenu(contextualMenu);
            contextualMenu.Anchor = anchor;
            contextualMenu.ContextualMenuView = menuView;
            contextualMenu.ShowMenu();
        }
    }
}

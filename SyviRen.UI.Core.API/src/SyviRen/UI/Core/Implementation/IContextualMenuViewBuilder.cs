/*
 * Declares builders that turn menu data and callbacks into a contextual menu UI element. Four of
 * the five methods take a list of popup menu items. The song and full-screen variants also take a
 * song and a subscribe callback, and the party mix variant takes the song queue. Every method
 * receives a dismiss callback.
 */
using Communication.Wellelor;
using Communication.Wellelor.Model;
using SyviRen.Core.API;
using SyviRen.UI.Core.API.Component;
using Cyrodor.UI.Core.API.Menu;
using Cyrodor.UI.Core.API.UIElement;
using System;
using System.Collections.Generic;

namespace SyviRen.UI.Core.Implementation
{
    public interface IContextualMenuViewBuilder
    {
        IUIElement CreateGenericContextualMenu(IList<PopupMenuItem> popupMenuItems, Action dismissAction);

        IUIElement CreatePartyMixPlayMenu(IList<PopupMenuItem> popupMenuItems, KaraokePartyMix partyMixItem, ISongQueue songQueue, Action dismissAction);

        /// <summary>
        /// Takes the current mix and theme instead of menu items, and the apply callback receives a
        /// mix and theme pair. A limited-feature popup is also passed in.
        /// </summary>
        IUIElement CreatePlayerContextualMenu(KaraokeMixType mixType, KaraokeThemeType themeType, Action<KaraokeMixType, KaraokeThemeType> applyVideoChangesAction, Action dismissAction, ILimitedFeaturePopup limitedFeaturePopup);

        IUIElement CreateSongContextualMenu(IList<PopupMenuItem> popupMenuItems, KaraokeSong song, Action subscribeNowAction, Action dismissAction);

        IUIElement CreateSongFullScreenMenu(IList<PopupMenuItem> popupMenuItems, KaraokeSong song, Action subscribeNowAction, Action dismissAction);
    }
}

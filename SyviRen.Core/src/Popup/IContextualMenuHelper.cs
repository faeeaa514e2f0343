using System.Collections.Generic;
using Communication.Galaxie;
using Communication.Galaxie.Model;
using SyviRen.Core.Player;
using Cyrodor.UI.Core.API.Component.ContextualMenu;
using Cyrodor.UI.Core.API.Menu;

namespace SyviRen.Core.Popup
{
    /// <summary>
    /// Helper to show the Contextual menu.
    /// </summary>
    public interface IContextualMenuHelper
    {
        /// <summary>
        /// Show the Contextual menu for the generic menu.
        /// </summary>
        /// <param name="popupMenuItems">List of popup menu items to be displayed in the menu.</param>
        /// <param name="anchorView">UI component to which the menu will be attached.</param>
        void ShowGenericMenu(IList<PopupMenuItem> popupMenuItems, IAnchor anchorView);
        
        /// <summary>
        /// Show the Contextual menu for the party mix play menu.
        /// </summary>
        /// <param name="popupMenuItems">List of popup menu items to be displayed in the menu.</param>
        /// <param name="anchorView">UI component to which the menu will be attached.</param>
        /// <param name="partyMixItem">The party mix item model containing the party mix details.</param>
        /// <param name="songQueue">The song queue storing the current playing song queue of the user.</param>
        void ShowPartyMixPlayMenu(IList<PopupMenuItem> popupMenuItems, IAnchor anchorView, KaraokePartyMix partyMixItem, ISongQueue songQueue);
        
        /// <summary>
        /// Show the Contextual menu for the player menu.
        /// </summary>
        /// <param name="anchorView">UI component to which the menu will be attached.</param>
        /// <param name="mixType">The mix type to switch to once save button is pressed.</param>
        /// <param name="themeType">The theme type to switch to once save button is pressed pressed.</param>
        /// <param name="applyVideoChangesAction">Action to be called when save button is pressed.</param>
        /// <param name="dismissAction">Action to be called when the menu is dismissed.</param>
        void ShowPlayerContextualMenu(IAnchor anchorView, KaraokeMixType mixType, KaraokeThemeType themeType, System.Action<KaraokeMixType, KaraokeThemeType> applyVideoChangesAction, System.Action dismissAction);
        
        /// <summary>
        /// Show the Contextual menu for the song action.
        /// </summary>
        /// <param name="popupMenuItems">List of popup menu items to be displayed in the menu.</param>
        /// <param name="anchorView">UI component to which the menu will be attached.</param>
        /// <param name="song">The selected song model.</param>
        /// <param name="subscribeNowAction">Action that will be called when subscribe now button of the menu is pressed.</param>
        void ShowSongPopup(IList<PopupMenuItem> popupMenuItems, IAnchor anchorView, KaraokeSong song, System.Action subscribeNowAction);
    }
}

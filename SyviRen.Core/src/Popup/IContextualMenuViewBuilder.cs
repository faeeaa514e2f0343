using System.Collections.Generic;
using Communication.Galaxie;
using Communication.Galaxie.Model;
using SyviRen.Core.Component;
using SyviRen.Core.Player;
using Cyrodor.UI.Core.API.Menu;
using Cyrodor.UI.Core.API.UIElement;

namespace SyviRen.Core.Popup
{
    /// <summary>
    /// Builds the Contextual menu view.
    /// </summary>
    public interface IContextualMenuViewBuilder
    {
        /// <summary>
        /// Create the generic contextual menu.
        /// </summary>
        /// <param name="popupMenuItems">List of popup menu items to be displayed in the menu.</param>
        /// <param name="dismissAction">Action to be invoked when the menu is dismissed.</param>
        /// <returns>The generic menu.</returns>
        IUIElement CreateGenericContextualMenu(IList<PopupMenuItem> popupMenuItems, System.Action dismissAction);
        
        /// <summary>
        /// Create the party mix play contextual menu.
        /// </summary>
        /// <param name="popupMenuItems">List of popup menu items to be displayed in the menu.</param>
        /// <param name="partyMixItem">The party mix item model containing the party mix details.</param>
        /// <param name="songQueue">The song queue storing the current playing song queue of the user.</param>
        /// <param name="dismissAction">Action to be invoked when the menu is dismissed.</param>
        /// <returns>The party mix play menu.</returns>
        IUIElement CreatePartyMixPlayMenu(IList<PopupMenuItem> popupMenuItems, KaraokePartyMix partyMixItem, ISongQueue songQueue, System.Action dismissAction);
        
        
        /// <summary>
        /// Create the player contextual menu.
        /// </summary>
        /// <param name="mixType">Mix type of the karaoke song.</param>
        /// <param name="themeType">Theme type of the karaoke song.</param>
        /// <param name="applyVideoChangesAction">Action to be invoked when the Save button is pressed.</param>
        /// <param name="dismissAction">Action to be invoked when the menu is dismissed.</param>
        /// <param name="limitedFeaturePopup">The global limited feature popup.</param>
        /// <returns>The player contextual menu.</returns>
        IUIElement CreatePlayerContextualMenu(KaraokeMixType mixType, KaraokeThemeType themeType, System.Action<KaraokeMixType, KaraokeThemeType> applyVideoChangesAction, System.Action dismissAction, ILimitedFeaturePopup limitedFeaturePopup);
        
        
        /// <summary>
        /// Create the contextual menu for song popup.
        /// </summary>
        /// <param name="popupMenuItems">List of popup menu items to be displayed in the menu.</param>
        /// <param name="song">Karaoke song.</param>
        /// <param name="subscribeNowAction">Subscribe button action.</param>
        /// <param name="dismissAction">Cancel button action.</param>
        /// <returns>Contextual menu view for song popup.</returns>
        IUIElement CreateSongContextualMenu(IList<PopupMenuItem> popupMenuItems, KaraokeSong song, System.Action subscribeNowAction, System.Action dismissAction);

        /// <summary>
        /// Create the song full screen contextual menu view.
        /// </summary>
        /// <param name="popupMenuItems">The list of popup menu items.</param>
        /// <param name="song">The karaoke song.</param>
        /// <param name="subscribeNowAction">Subscribe button action.</param>
        /// <param name="dismissAction">Cancel button action.</param>
        /// <returns>Contextual menu view for song full screen.</returns>
        IUIElement CreateSongFullScreenMenu(IList<PopupMenuItem> popupMenuItems, KaraokeSong song, System.Action subscribeNowAction, System.Action dismissAction);
    }
}

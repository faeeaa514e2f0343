using System.Collections.Generic;
using Communication.Galaxie.Model;
using static SyviRen.Core.Model.PlayerModel;
using Cyrodor.UI.Core.API.Menu;

namespace SyviRen.Core.Popup
{
    /// <summary>
    /// Builds the popup menu model.
    /// </summary>
    public interface IPopupMenuBuilder
    {
        /// <summary>
        /// Builds the popup menu model for the general song.
        /// </summary>
        /// <param name="karaokeSong">Selected karaoke song model.</param>
        /// <returns>List of built popup model.</returns>
        IList<PopupMenuItem> GetKaraokeSongMenuItems(KaraokeSong karaokeSong);

        /// <summary>
        /// Builds the popup menu model for song queue.
        /// </summary>
        /// <param name="karaokeSong">Selected karaoke song model.</param>
        /// <param name="songQueueRepeatType">Song queue repeat model, can be No Repeat, Repeat one and Repeat all.</param>
        /// <returns>List of built popup model.</returns>
        IList<PopupMenuItem> GetSongQueueCellMenuItems(KaraokeSong karaokeSong, SongQueueRepeatType songQueueRepeatType);
    }
}

/*
 * Produces popup menu item lists for a karaoke song; the song queue cell variant also depends on
 * the queue's repeat type.
 */
using Communication.Wellelor.Model;
using SyviRen.UI.Core.API.Model.PlayerModel;
using Cyrodor.UI.Core.API.Menu;
using System.Collections.Generic;

namespace SyviRen.UI.Core.Implementation
{
    public interface IPopupMenuBuilder
    {
        IList<PopupMenuItem> GetKaraokeSongMenuItems(KaraokeSong karaokeSong);

        IList<PopupMenuItem> GetSongQueueCellMenuItems(KaraokeSong karaokeSong, SongQueueRepeatType songQueueRepeatType);
    }
}

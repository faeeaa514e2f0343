/*
 * Shows a popup about the song queue limit, with a clear action.
 */
using System;

namespace SyviRen.UI.Core.API.Component
{
    public interface ILimitedSongQueuePopup
    {
        void ShowPopup(Action clearAction, int maxSongs);
    }
}

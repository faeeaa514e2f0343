/*
 * Declares the player screen contract and the commands it can raise. The controller drives the
 * view mostly through write-only properties that toggle panels, buttons and the casting indicator.
 * It hands the view an IVideoPlayer and song details to show, and listens to OnCommand for
 * PlayerViewCommand values. Full-screen mode is handled by attaching to and detaching from a
 * foreground window.
 */
using System;
using System.Runtime.CompilerServices;
using Communication.Galaxie.Model;
using static SyviRen.Core.Model.PlayerModel;
using SyviRen.Core.Player;
using SyviRen.Core.View;
using Cyrodor.UI.Core.API.Utils;
using Cyrodor.UI.Core.API;
using Cyrodor.UI.Core.API.View;
using Cyrodor.Video.Core;
using Cyrodor.UI.Core.API.UIElement;
using Cyrodor.UI.Core.API.UIElement.Container;

namespace SyviRen.Core.Controller
{
    public enum PlayerViewCommand
    {
        Subscribe,
        CreateAccount,
        SaveQueue,
        ClearQueue,
        EditQueue,
        Repeat,
        Shuffle,
        Recenter
    }

    public interface IPlayerView : IViewHolder
    {
        PlayerControlView PlayerControlView { get; }
        IListElement SongQueueListElement { get; }

        /// <summary>
        /// These setters have no getters, so the view cannot be asked what it shows; a controller
        /// that needs that state keeps its own copy.
        /// </summary>
        CastingType CastingType { set; }
        bool CreateAccountButtonVisible { set; }
        bool EmptyImageVisible { set; }
        /// <summary>
        /// FullScreen and HasSongInfoPanel are the only flags here that can be both read and
        /// written.
        /// </summary>
        bool FullScreen { get; set; }
        bool HasSongInfoPanel { get; set; }
        bool PlayerControlVisible { set; }
        bool PlayerInfoVisible { set; }
        bool QueueControlVisible { set; }
        bool RecenterVisible { set; }
        bool ShuffleIconEnable { set; }
        bool SubscribeButtonVisible { set; }
        bool VideoPlayerVisible { set; }

        event Action<PlayerViewCommand> OnCommand;

        void AttachFullScreen(IUIForegroundWindow iUIForegroundWindow);
        void ChangeSongQueueListRepeatState(SongQueueRepeatType type);
        void DetachFullScreen(IUIForegroundWindow iUIForegroundWindow);
        void Rotate(DeviceConfig config);
        void SetQueueInfoText(string queueInfo);
        void SetVideoPlayer(IVideoPlayer player);
        void UpdateSongInfo(KaraokeSong song, KaraokePlayInfo playInfo);
    }
}

/*
 * Player screen contract: full-screen mode, a video player, player controls, a song queue list,
 * casting and queue texts, rotation by device config, repeat state and song info updates. User
 * input arrives as PlayerViewCommand values through OnCommand.
 */
using System;
using Communication.Galaxie.Model;
using SyviRen.UI.Core.API.Model.PlayerModel;
using SyviRen.UI.Core.API.View;
using Cyrodor.UI.Core.API;
using Cyrodor.UI.Core.API.UIElement;
using Cyrodor.UI.Core.API.UIElement.Container;
using Cyrodor.UI.Core.API.View;
using Cyrodor.Video.Core;

namespace SyviRen.UI.Core.API.Controller
{
    public interface IPlayerView : IViewHolder
    {
       bool FullScreen { get; set; }

		/// <summary>
		/// Most visibility flags from here are set-only, so their current values cannot be read
		/// back through this interface.
		/// </summary>
		bool CastingVisible { set; }
		bool VideoPlayerVisible { set; }
        bool SubscribeButtonVisible { set; }
        bool CreateAccountButtonVisible { set; }
        bool ShuffleIconEnable { set; }
        bool HasSongInfoPanel { get; set; }
        bool EmptyImageVisible { set; }

        bool PlayerInfoVisible { set; }
		bool PlayerControlVisible { set; }
		bool QueueControlVisible { set; }

        bool RecenterVisible { set; }

		event Action<PlayerViewCommand> OnCommand;


		/// <summary>
		/// Full-screen attach and detach both take the foreground window involved.
		/// </summary>
		void AttachFullScreen(IUIForegroundWindow iUIForegroundWindow);
		void DetachFullScreen(IUIForegroundWindow iUIForegroundWindow);

		void SetVideoPlayer(IVideoPlayer player);

		PlayerControlView PlayerControlView { get; }
		IListElement SongQueueListElement { get; }


        void Rotate(DeviceConfig config);

		void SetCastingText(string text);
		void SetQueueInfoText(string queueInfo);

		void ChangeSongQueueListRepeatState(SongQueueRepeatType type);

		/// <summary>
		/// Updates the shown song details from the song and its play info together.
		/// </summary>
		void UpdateSongInfo(KaraokeSong song, KaraokePlayInfo playInfo);
    }
}

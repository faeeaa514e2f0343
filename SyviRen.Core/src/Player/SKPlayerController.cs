/*
 * Keeps a player control view in step with an IPlayer, a PlayerButtonManager and a cast device
 * manager. Initialize registers the bindings, assigns the controls and player, wires the button
 * and seek-bar actions, then sets the remaining binding sources. After that, changes on those
 * sources update button visibility, the time labels, the seek bar and the cast button, and user
 * actions flow back to the player and the button manager. While the player is Playing, an
 * auto-hide timer posted on the UI thread queue hides the controls. The flags hidden and
 * hideRequested track whether the controls are hidden and whether a hide is pending.
 */
using SyviRen.Core.Cast;
using SyviRen.Core.Component;
using SyviRen.Core.Model;
using SyviRen.Core.View;
using Cyrodor.UI.Core.API.Logging;
using Cyrodor.UI.Core.API.Threading;
using Cyrodor.UI.Core.API.Utils;
using Cyrodor.UI.Core.API.Service;
using Cyrodor.UI.Core.API.UIElement;
using UIImage = Cyrodor.UI.Core.API.UIElement.Image;
using Constants = SyviRen.Core.Constants;

namespace SyviRen.Core.Player
{
    public class SKPlayerController : NotifyProperty
    {
        /// <summary>
        /// Default auto-hide delay in milliseconds, so 3500 is 3.5 seconds.
        /// </summary>
        private const int INTERACTION_TIMEOUT = 3500;

        private readonly ICastDeviceManager castDeviceManager;
        private readonly ICastDevicesPopup castDevicesPopup;
        private readonly ILayerService layerService;
        private readonly PlayerButtonManager playerButtonManager;
        private readonly IUIThreadQueue uiThread;
        /// <summary>
        /// Holds the services and the three bindings, so the single instanceHolder.Dispose call in
        /// Dispose covers all of them.
        /// </summary>
        private readonly InstanceHolder instanceHolder = new InstanceHolder();
        /// <summary>
        /// Each Binding watches whatever is assigned to its BindingSource, so handlers registered
        /// once follow a source that is swapped later.
        /// </summary>
        private readonly Binding playerBinding = new Binding();
        private readonly Binding castDeviceManagerBinding = new Binding();
        private readonly Binding playerButtonManagerBinding = new Binding();

        /// <summary>
        /// Set by HideControls and cleared by ShowControls; ToggleVisibility and CheckHideTimer
        /// read it.
        /// </summary>
        private bool hidden;
        /// <summary>
        /// True while an OnHideTimerCompleted post is pending; CancelHideControls cancels the queue
        /// only when this flag is set.
        /// </summary>
        private bool hideRequested;

        /// <summary>
        /// True between the start and stop of a seek-bar drag; while it is set, time and buffer
        /// updates leave the seek bar alone so they don't move the thumb under the user's finger.
        /// </summary>
        private bool isUserInteractingSeek;

        private IPlayer player;

        private PlayerControlView playerControls;

        /// <summary>
        /// Read each time a hide is posted, so a change takes effect at the next CheckHideTimer.
        /// </summary>
        public int AutomaticHideMilliseconds { get; set; } = INTERACTION_TIMEOUT;
        private bool enableAutoHide = true;

        public SKPlayerController(
            IUIThreadQueue uiThread,
            ILayerService layerService,
            PlayerButtonManager playerButtonManager,
            ICastDevicesPopup castDevicesPopup,
            ICastDeviceManager castDeviceManager)
        {
            this.uiThread = instanceHolder.Hold(uiThread);
            this.layerService = instanceHolder.Hold(layerService);
            this.playerButtonManager = instanceHolder.Hold(playerButtonManager);
            this.castDevicesPopup = instanceHolder.Hold(castDevicesPopup);
            this.castDeviceManager = instanceHolder.Hold(castDeviceManager);

            instanceHolder.Hold(playerBinding);
            instanceHolder.Hold(playerButtonManagerBinding);
            instanceHolder.Hold(castDeviceManagerBinding);
        }

        public bool EnableAutoHide
        {
            get { return enableAutoHide; }
            set
            {
                enableAutoHide = value;
                // Setting false cancels a pending hide; setting true starts the countdown if the
                // controls are shown and the player is Playing.
                CheckHideTimer();
            }
        }

        public bool IsUserInteractingSeek
        {
            get { return isUserInteractingSeek; }
            set
            {
                // Assigning the same value does nothing, so the notification and the container
                // visibility change are not repeated.
                if (value != isUserInteractingSeek)
                {
                    isUserInteractingSeek = value;
                    NotifyPropertyChanged(nameof(IsUserInteractingSeek));
                    IsUserInteractingChanged(isUserInteractingSeek);
                }
            }
        }

        public IPlayer Player
        {
            get { return player; }
            set
            {
                if (player != value)
                {
                    player = value;
                    // Rebinds playerBinding to the new player, so the handlers registered in
                    // InitializeBindings now follow it.
                    playerBinding.BindingSource = player;
                }
            }
        }

        public void HideControls()
        {
            layerService.GetLayer("player_layer").HideStatusBar = true;
            playerControls?.Hide();
            hidden = true;
            // The controls are already hidden, so any pending hide is dropped.
            CancelHideControls();
        }

        public void Initialize(PlayerControlView controls, PlayerModel playerModel)
        {
            // Handlers are registered before any BindingSource is assigned, so they are in place
            // when the sources are set further down.
            InitializeBindings();

            // The controls are set first, so the player handlers fill them in when the player is
            // assigned. The player is set again further down, once the controls are wired; if
            // CurrentPlayer is the same object as VideoPlayer, that second assignment changes
            // nothing, because the setter ignores an equal value.
            playerControls = controls;

            Player = playerModel.VideoPlayer;

            playerControls.Next.SetClickAction(playerButtonManager.OnNext, true);
            playerControls.Previous.SetClickAction(playerButtonManager.OnPrevious, true);

            playerControls.Play.SetClickAction(playerButtonManager.OnPlay, true);
            playerControls.Pause.SetClickAction(playerButtonManager.OnPause, true);

            playerControls.Cast.SetClickAction(OnCastClicked, true);

            // Tapping the control view itself shows or hides the controls.
            playerControls.SetClickAction(ToggleVisibility, true);

            // If Seek is null, the seek-bar actions are simply not wired.
            playerControls.Seek?.SetStartTrackingTouchAction(OnStartTracking);
            playerControls.Seek?.SetProgressChangedAction(OnProgressChanged);
            playerControls.Seek?.SetStopTrackingTouchAction(OnStopTracking);

            Player = playerModel.CurrentPlayer;

            // These sources are assigned last, once the controls, actions and player are set,
            // because their handlers write to playerControls.
            playerButtonManagerBinding.BindingSource = playerButtonManager;
            castDeviceManagerBinding.BindingSource = castDeviceManager;
        }

        public void ShowControls()
        {
            playerControls?.Show();
            hidden = false;
            // Clearing hideRequested lets CheckHideTimer post a fresh timer; its Cancel call
            // before PostDelayed drops any earlier post.
            hideRequested = false;

            CheckHideTimer();
        }

        protected virtual void InitializeBindings()
        {
            // Each of these bindings maps a bool flag on the button manager to Visible or Gone on
            // the matching button.
            playerButtonManagerBinding.Bind(nameof(playerButtonManager.ShowPlay), () =>
            {
                playerControls.Play.Visibility = playerButtonManager.ShowPlay ? Cyrodor.UI.Core.API.Property.Interface.Visibility.Visible : Cyrodor.UI.Core.API.Property.Interface.Visibility.Gone;
            });
            playerButtonManagerBinding.Bind(nameof(playerButtonManager.ShowPause), () =>
            {
                playerControls.Pause.Visibility = playerButtonManager.ShowPause ? Cyrodor.UI.Core.API.Property.Interface.Visibility.Visible : Cyrodor.UI.Core.API.Property.Interface.Visibility.Gone;
            });

            playerButtonManagerBinding.Bind(nameof(playerButtonManager.ShowPrevious), () =>
            {
                playerControls.Previous.Visibility = playerButtonManager.ShowPrevious ? Cyrodor.UI.Core.API.Property.Interface.Visibility.Visible : Cyrodor.UI.Core.API.Property.Interface.Visibility.Gone;
            });

            playerButtonManagerBinding.Bind(nameof(playerButtonManager.ShowNext), () =>
            {
                playerControls.Next.Visibility = playerButtonManager.ShowNext ? Cyrodor.UI.Core.API.Property.Interface.Visibility.Visible : Cyrodor.UI.Core.API.Property.Interface.Visibility.Gone;
            });

            playerButtonManagerBinding.Bind(nameof(playerButtonManager.ShowBuffering), () =>
            {
                playerControls.Buffering.Visibility = playerButtonManager.ShowBuffering ? Cyrodor.UI.Core.API.Property.Interface.Visibility.Visible : Cyrodor.UI.Core.API.Property.Interface.Visibility.Gone;
            });

            playerButtonManagerBinding.Bind(nameof(playerButtonManager.ShowFavorite), () =>
            {
                playerControls.Favorite.Visibility = playerButtonManager.ShowFavorite ? Cyrodor.UI.Core.API.Property.Interface.Visibility.Visible : Cyrodor.UI.Core.API.Property.Interface.Visibility.Gone;
            });

            playerBinding.Bind(nameof(player.State), OnPlayerStateChanged);
            playerBinding.Bind(nameof(player.TotalTime), OnTotalTimeChanged);
            playerBinding.Bind(nameof(player.IsPaused), OnIsPausedChanged);
            // The typed form passes the old and new CurrentTime values to the handler.
            playerBinding.Bind<IPlayer, long?>(playerParam => playerParam.CurrentTime, OnCurrentTimeChanged);
            playerBinding.Bind(nameof(player.BufferedTime), OnBufferedTimeChanged);

            playerButtonManagerBinding.Bind(nameof(playerButtonManager.ShowReplay), () =>
            {
                // The Play button's image changes only when Play is an image element with a native
                // element. When ShowReplay turns true, the controls are also shown so the replay
                // button is on screen.
                if (playerControls.Play is IImageElement element && element.NativeElement != null)
                {
                    element.Image = UIImage.FromResource(playerButtonManager.ShowReplay ? Constants.Images.PlayerControlReplay : Constants.Images.PlayerControlPlay);
                    if (playerButtonManager.ShowReplay)
                    {
                        ShowControls();
                    }
                }
            });

            castDeviceManagerBinding.Bind(nameof(castDeviceManager.CastState), OnCastStateChanged);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Any pending hide is cancelled before the references are dropped; the
                // instanceHolder is disposed whether or not disposing is true.
                CancelHideControls();

                player = null;
                playerControls = null;
            }

            instanceHolder.Dispose();

            base.Dispose(disposing);
        }

        protected void IsUserInteractingChanged(bool isUserInteracting)
        {
            // Hides the controls container while the user drags the seek bar and restores it when
            // the drag ends.
            playerControls.ControlsContainer.Visibility = isUserInteracting ?
                Cyrodor.UI.Core.API.Property.Interface.Visibility.Gone : Cyrodor.UI.Core.API.Property.Interface.Visibility.Visible;
        }

        protected void OnProgressChanged(object sender, int progress, bool user)
        {
            // Changes reported with user false are ignored, so only a drag seeks the player.
            if (user)
            {
                Logs.Debug("SetProgressChangedAction", "sk_player");
                HandlePreviewSeek(progress);
            }
        }

        protected void OnStartTracking(object sender, int progress)
        {
            // Any pending hide is cancelled so the controls stay up during the drag.
            CancelHideControls();

            Logs.Debug("SetStartTrackingTouchAction", "sk_player");
            player?.OnUserSeekStart();
            IsUserInteractingSeek = true;
        }

        protected void OnStopTracking(object sender, int progress)
        {
            Logs.Debug("SetStopTrackingTouchAction", "sk_player");
            // Seeks to the release position, ends the user seek, and then clears the flag so time
            // updates move the bar again. The hide timer is not restarted here; that happens on
            // the next state change or ShowControls.
            player?.SeekTo(progress);
            player?.OnUserSeekEnd();
            IsUserInteractingSeek = false;
        }

        private void CancelHideControls()
        {
            if (hideRequested)
            {
                hideRequested = false;
                uiThread.Cancel(OnHideTimerCompleted);
            }
        }

        private void CheckHideTimer()
        {
            // A hide is posted only when none is pending, auto-hide is on, the controls are shown
            // and the player is Playing; otherwise a pending hide is cancelled. For example, a
            // pause cancels the countdown, and a return to Playing posts a new one of
            // AutomaticHideMilliseconds.
            if (!hideRequested && EnableAutoHide && !hidden && player?.State == PlayerState.Playing)
            {
                hideRequested = true;
                // Cancelling before posting keeps at most one OnHideTimerCompleted queued.
                uiThread.Cancel(OnHideTimerCompleted);
                uiThread.PostDelayed(OnHideTimerCompleted, AutomaticHideMilliseconds);
            }
            else
            {
                CancelHideControls();
            }
        }

        private string FormatTime(long time)
        {
            // The time is in milliseconds and integer division gives whole seconds: 125000 becomes
            // 125 before formatting.
            return StringUtils.FormatSecondsToTimeFormat((int)time / 1000);
        }

        private void HandlePreviewSeek(int progress)
        {
            // Seeks on every user-driven change during a drag, so playback follows the thumb.
            player.SeekTo(progress);
        }

        private void OnBufferedTimeChanged()
        {
            if (playerControls != null)
            {
                // The buffer position is not updated while the user is dragging.
                if (!IsUserInteractingSeek)
                {
                    playerControls.Seek.BufferPosition = (int)Player.BufferedTime;
                }
            }
        }

        private void OnCastClicked()
        {
            castDevicesPopup.ShowPopup();
        }

        private void OnCastStateChanged()
        {
            playerControls.Cast.UpdateCastButtonState(castDeviceManager.CastState);
        }

        private void OnCurrentTimeChanged(long? old, long? newTime)
        {
            // A null new time is treated as 0 for the label and the seek bar; the button manager
            // still receives the raw old and new values.
            var time = newTime ?? 0L;
            if (playerControls != null)
            {
                playerButtonManager.OnCurrentTimeChanged(old, newTime);
                if (playerControls.CurrentTime != null)
                {
                    playerControls.CurrentTime.Text = FormatTime(time);
                }

                // The seek bar uses the same units as the time, so 125000 ms sets Value to 125000,
                // matching Seek.Max set from TotalTime.
                if (!IsUserInteractingSeek && playerControls.Seek != null)
                {
                    playerControls.Seek.Value = (int)time;
                }
            }
        }

        private void OnHideTimerCompleted()
        {
            // The conditions are checked again when the timer fires, since the state may have
            // changed during the delay. HideControls then clears hideRequested through
            // CancelHideControls.
            if (EnableAutoHide && player.State == PlayerState.Playing)
            {
                HideControls();
            }
        }

        private void OnIsPausedChanged()
        {
            playerButtonManager?.UpdateCenterControl();
            // Mirrors the pause state into the cast devices popup.
            castDevicesPopup.IsPaused = player.IsPaused;
        }

        private void OnPlayerStateChanged()
        {
            // State changes that arrive before Initialize assigns the controls are ignored.
            if (playerControls == null) return;

            var state = Player.State;
            playerButtonManager.OnPlayerStateChanged(state);
            Logs.Debug(() => "PlayerController: player State Changed: " + state, "sk_player");
            // Playing starts the hide countdown; any other state cancels it.
            CheckHideTimer();
        }

        private void OnTotalTimeChanged()
        {
            if (playerControls != null)
            {
                playerControls.TotalTime.Text = FormatTime(Player.TotalTime);
                // The seek bar's maximum is the total time, so progress values are positions in
                // the same units that SeekTo receives.
                playerControls.Seek.Max = (int)Player.TotalTime;
            }
        }

        private void ToggleVisibility()
        {
            // Uses the hidden flag rather than the view's own state to decide which way to toggle.
            if (hidden)
            {
                ShowControls();
            }
            else
            {
                HideControls();
            }
        }
    }
}

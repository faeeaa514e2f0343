/*
 * Runs the player tab: the shared player controls, the video, and the song queue list below them.
 * The model's bindings drive the view: song info, the current local or cast player, the repeat,
 * shuffle and auto scroll states, and the queue count and current index. View commands arrive
 * through OnCommand and account changes through OnAccountPropertyChanged. SetupView attaches both
 * handlers and Dispose detaches them. While auto scroll is on, each change of the current index
 * scrolls the queue to the current song; Recenter turns auto scroll back on.
 */
using System;
using System.Linq;
using Communication.Galaxie;
using Communication.Galaxie.Model;
using SyviRen.Core.Accounts;
using SyviRen.Core.Controller.Login;
using SyviRen.Core.Model;
using SyviRen.Core.Model.CellModel;
using SyviRen.Core.Navigation;
using SyviRen.Core.Player;
using SyviRen.Core.Popup;
using SyviRen.Core.Resources;
using SyviRen.Core.Values;
using Cyrodor.UI.Core.API;
using Cyrodor.UI.Core.API.Behavior;
using Cyrodor.UI.Core.API.Component;
using Cyrodor.UI.Core.API.Component.ContextualMenu;
using Cyrodor.UI.Core.API.List;
using Cyrodor.UI.Core.API.List.Controller;
using Cyrodor.UI.Core.API.List.Model;
using Cyrodor.UI.Core.API.Utils;
using SyviRen.Core.Controller.CellController;

namespace SyviRen.Core.Controller
{
    /// <summary>
    /// Player tab: the video with its controls, the song queue under it and the queue's repeat,
    /// clear and recenter commands.
    /// </summary>
    public class PlayerController : SKController<PlayerModel, IPlayerView>
    {
        private readonly IAccount account;
        private readonly IContextualMenuHelper contextualMenuHelper;
        private readonly IFlowNavigationHelper flowNavigationHelper;
        private readonly IPopupMenuBuilder popupMenuBuilder;
        private readonly ISingManager singManager;
        private readonly ISongQueue songQueue;
        /// <summary>
        /// Drives the player controls. SetupView gives it the view and the model, and
        /// OnCurrentPlayerChanged gives it each new current player.
        /// </summary>
        private readonly SKPlayerController skPlayerController;

        public PlayerController(PlayerModel model, IPlayerView viewHolder, ControllerConstructorParams constructorParams,
            SKPlayerController skPlayerController, IFlowNavigationHelper flowNavigationHelper, ISingManager singManager,
            ISongQueue songQueue, IPopupMenuBuilder popupMenuBuilder, IContextualMenuHelper contextualMenuHelper, IAccount account)
            : base(model, viewHolder, constructorParams)
        {
            this.skPlayerController = InstanceHolder.Hold(skPlayerController);
            this.flowNavigationHelper = InstanceHolder.Hold(flowNavigationHelper);
            this.singManager = InstanceHolder.Hold(singManager);
            this.songQueue = InstanceHolder.Hold(songQueue);
            this.popupMenuBuilder = InstanceHolder.Hold(popupMenuBuilder);
            this.contextualMenuHelper = InstanceHolder.Hold(contextualMenuHelper);
            this.account = InstanceHolder.Hold(account);
            PageID = "Page_Player";
        }

        /// <summary>
        /// The add-another-song row uses it to go to the home tab; if it is null, that row does
        /// nothing.
        /// </summary>
        public TabMenuController TabMenuController { get; set; }

        /// <summary>
        /// Pauses whichever player plays now, local or cast.
        /// </summary>
        public void Pause()
        {
            // If no player is set, nothing happens.
            Model.CurrentPlayer?.Pause();
        }

        protected override void Dispose(bool disposing)
        {
            // The handlers are detached only when disposing, matching the subscriptions made in
            // SetupView. Without this, the view and the account would still call into a disposed
            // controller.
            if (disposing)
            {
                ViewHolder.OnCommand -= OnCommand;
                account.PropertyChanged -= OnAccountPropertyChanged;
            }

            base.Dispose(disposing);
        }

        protected override void DoBinding(Binding bindingView)
        {
            base.DoBinding(bindingView);
            // Song and play info both redraw the same song info block.
            bindingView.Bind(nameof(PlayerModel.CurrentSong), UpdateSongInfo);
            bindingView.Bind(nameof(PlayerModel.CurrentPlayInfo), UpdateSongInfo);
            bindingView.Bind(nameof(PlayerModel.CurrentPlayer), OnCurrentPlayerChanged);
            bindingView.Bind(nameof(PlayerModel.SongQueueRepeatState), () => ViewHolder.ChangeSongQueueListRepeatState(Model.SongQueueRepeatState));
            bindingView.Bind(nameof(PlayerModel.SongQueueShuffleEnabled), () => ViewHolder.ShuffleIconEnable = Model.SongQueueShuffleEnabled);
            // The recenter button shows only while auto scroll is off.
            bindingView.Bind(nameof(PlayerModel.SongQueueAutoScrollEnabled), () => ViewHolder.RecenterVisible = !Model.SongQueueAutoScrollEnabled);
            // The count and the index both feed the queue counter; a new index can also scroll the
            // list.
            bindingView.Bind(nameof(PlayerModel.SongQueueListSongsCount), UpdateQueueInfo);
            bindingView.Bind(nameof(PlayerModel.SongQueueListIndexOfCurrentSong), OnCurrentSongIndexChanged);
        }

        protected override void OnConfigChanged(DeviceConfig newConfig)
        {
            base.OnConfigChanged(newConfig);
            ViewHolder.Rotate(newConfig);
        }

        protected override void OnCreateBehaviour()
        {
            base.OnCreateBehaviour();
            // The queue list gets its rows from CreateCell and a fixed height from GetCellHeight.
            AddBehaviour(new ListBehavior(ViewHolder.SongQueueListElement, new ListAdapter(CreateCell, GetCellHeight)));
        }

        protected override void SetupView()
        {
            base.SetupView();
            // The controls get the view and the model here; their player is set later, each time
            // CurrentPlayer changes.
            skPlayerController.Initialize(ViewHolder.PlayerControlView, Model);
            ViewHolder.PlayerControlView.Favorite.SetClickAction(ToggleCurrentSongFavorite, true);
            ViewHolder.PlayerControlView.LeadVocal.SetClickAction(Model.ChangeLeadVocal, true);
            ViewHolder.PlayerControlView.Options.SetClickAction(ShowPlayerMenu, true);
            ViewHolder.SetVideoPlayer(Model.VideoPlayer.NativeVideoPlayer);
            ViewHolder.OnCommand += OnCommand;
            account.PropertyChanged += OnAccountPropertyChanged;
            // Sets the account buttons once now, since the handler above runs only on later
            // changes.
            UpdateAccountButtons();
        }

        private static float GetCellHeight(ICellModel cellModel)
        {
            // Every row, the add-another-song row included, has the same height.
            return Dimensions.SONGQUEUE_CELL_HEIGHT;
        }

        private ICellController CreateCell(ICellModel cellModel)
        {
            if (cellModel is AddAnotherSongCellModel)
            {
                // The last row of the queue leads back to the catalogue to pick another song.
                return new AddAnotherSongCellController
                {
                    AddAnotherSongAction = () => TabMenuController?.NavigateToHomeTab()
                };
            }

            // Any other cell model is drawn as a queue song, with the playing-song indicator.
            var cellController = new KaraokeSongCellController
            {
                ShowCurrentSongIndicator = true,
                ShowSongMenu = ShowSongMenu,
            };
            // A tapped queue row becomes the song that plays.
            cellController.AlbumClickedAction = karaokeSong => songQueue.CurrentSong = karaokeSong;
            return cellController;
        }

        private void OnAccountPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Other account properties leave the buttons as they are.
            if (e.PropertyName == nameof(IAccount.LogOnType) || e.PropertyName == nameof(IAccount.SubscriptionPlan))
            {
                UpdateAccountButtons();
            }
        }

        private void OnCommand(PlayerViewCommand command)
        {
            switch (command)
            {
                case PlayerViewCommand.Subscribe:
                    flowNavigationHelper.StartSubscriptionFlowWithLog(PageID);
                    break;
                case PlayerViewCommand.CreateAccount:
                    flowNavigationHelper.StartLoginFlowWithLog(PageID, LoginViewMode.CreateAccount);
                    break;
                case PlayerViewCommand.ClearQueue:
                    singManager.ClearSongQueue();
                    break;
                case PlayerViewCommand.Repeat:
                    // The model gives the state that follows the current one.
                    Model.SongQueueRepeatState = Model.GetNextSongQueueRepeatType(Model.SongQueueRepeatState);
                    break;
                case PlayerViewCommand.Shuffle:
                    Model.SongQueueShuffleEnabled = !Model.SongQueueShuffleEnabled;
                    break;
                case PlayerViewCommand.Recenter:
                    // Recenter turns auto scroll back on and scrolls at once, without waiting for
                    // the next song change.
                    Model.SongQueueAutoScrollEnabled = true;
                    ScrollToCurrentSong();
                    break;
            }
        }

        private void OnCurrentPlayerChanged()
        {
            // The controls act on, and show, whichever player plays now.
            skPlayerController.Player = Model.CurrentPlayer;
            ViewHolder.CastingType = Model.CastingType;
            // The video is drawn on the device only while nothing is cast.
            ViewHolder.VideoPlayerVisible = Model.CastingType == CastingType.None;
        }

        private void OnCurrentSongIndexChanged()
        {
            UpdateQueueInfo();
            if (Model.SongQueueAutoScrollEnabled)
            {
                ScrollToCurrentSong();
            }
        }

        private void ScrollToCurrentSong()
        {
            // A negative index leaves the list scrolled where it is.
            if (Model.SongQueueListIndexOfCurrentSong >= 0)
            {
                ViewHolder.SongQueueListElement.FirstVisiblePosition = Model.SongQueueListIndexOfCurrentSong;
            }
        }

        /// <summary>
        /// The player's settings menu (lead vocal and theme); Save reloads the song with them.
        /// </summary>
        private void ShowPlayerMenu()
        {
            // Model.ChangeVideoSettings receives the choices the menu saves.
            contextualMenuHelper.ShowPlayerContextualMenu(new AnchorElement(ViewHolder.PlayerControlView.Options), Model.KaraokeMixType,
                Model.KaraokeThemeType, Model.ChangeVideoSettings, null);
        }

        /// <summary>
        /// Runs the current song's favourite item of its queue menu: add or remove it, or the
        /// paid-feature popup where favourites are not in the plan.
        /// </summary>
        private void ToggleCurrentSongFavorite()
        {
            // First throws when the list holds neither favourite item, so this relies on the queue
            // menu always containing one of them for the current song.
            popupMenuBuilder.GetSongQueueCellMenuItems(Model.CurrentSong, Model.SongQueueRepeatState)
                .First(item => item.MenuItemType == (int) ContextMenuItemType.AddToFavorite || item.MenuItemType == (int) ContextMenuItemType.RemoveFromFavorite)
                .ExecuteAction();
        }

        private void ShowSongMenu(KaraokeSong karaokeSong, IAnchor anchor)
        {
            // Queue rows use the queue cell menu, which also takes the repeat state, not the
            // catalogue song menu.
            contextualMenuHelper.ShowSongPopup(popupMenuBuilder.GetSongQueueCellMenuItems(karaokeSong, Model.SongQueueRepeatState), anchor,
                karaokeSong, () => flowNavigationHelper.StartSubscriptionFlowWithLog(PageID));
        }

        /// <summary>
        /// A guest is offered an account, a signed-in user without a plan the subscription, a
        /// subscriber neither.
        /// </summary>
        private void UpdateAccountButtons()
        {
            // Example: a guest on any plan sees only create account; a signed-in user on another
            // plan sees only subscribe; a Premium or PremiumTrial user sees neither.
            bool isGuest = account.LogOnType == LogOnType.GuestMode;
            bool isSubscribed = account.SubscriptionPlan == SubscriptionPlan.Premium || account.SubscriptionPlan == SubscriptionPlan.PremiumTrial;
            ViewHolder.CreateAccountButtonVisible = isGuest;
            ViewHolder.SubscribeButtonVisible = !isGuest && !isSubscribed;
        }

        private void UpdateQueueInfo()
        {
            int count = Model.SongQueueListSongsCount;
            ViewHolder.EmptyImageVisible = count == 0;
            ViewHolder.QueueControlVisible = count > 0;
            // Example: current index 2 in a queue of 5 shows "3/5". An empty queue shows no text
            // and shows the empty image.
            ViewHolder.SetQueueInfoText(count == 0 ? string.Empty : $"{Model.SongQueueListIndexOfCurrentSong + 1}/{count}");
        }

        private void UpdateSongInfo()
        {
            // Song and play info are always passed together, whichever of them changed.
            ViewHolder.UpdateSongInfo(Model.CurrentSong, Model.CurrentPlayInfo);
        }
    }
}

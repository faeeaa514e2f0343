/*
 * Adds karaoke songs to a shared song queue and handles a full queue. Each single-song entry point
 * passes one of the queue's insert methods to a private helper. That helper inserts at once when
 * the queue accepts the song. Otherwise it shows a popup whose confirm action clears the queue and
 * retries. SingSongList follows the same pattern for whole lists, and clearing the queue goes
 * through a confirmation dialog.
 */
using System;
using System.Collections.Generic;
using Communication.Galaxie.Model;
using SyviRen.Core.Component;
using SyviRen.Core.Navigation;
using SyviRen.Core.Player;
using Cyrodor.UI.Core.API.Dialog;
using Cyrodor.UI.Core.API.Service;
using static SyviRen.Core.Resources.Strings;

namespace SyviRen.Core.Player {
    public class SingManager : ISingManager {
        
        private readonly ICommandManager commandManager;
        private readonly IDialogPresenter dialogPresenter;
        private readonly ILimitedSongQueuePopup limitedSongQueuePopup;
        private readonly ISongQueue songQueue;
        
        private readonly InstanceHolder instanceHolder = new  InstanceHolder();

        public SingManager(IDialogPresenter dialogPresenter, ICommandManager commandManager, ISongQueue songQueue,
            ILimitedSongQueuePopup limitedSongQueuePopup) {
            this.dialogPresenter = instanceHolder.Hold(dialogPresenter);
            this.commandManager = instanceHolder.Hold(commandManager);
            this.songQueue = instanceHolder.Hold(songQueue);
            this.limitedSongQueuePopup = instanceHolder.Hold(limitedSongQueuePopup);
        }

        /// <summary>
        /// Every add path in this class resets this flag to false right before inserting; nothing
        /// here sets it to true.
        /// </summary>
        public bool SkipAutoPlayNextSong { get; set; }

        public void ClearSongQueue() {
            ClearSongQueue(null);
        }

        public void ClearSongQueue(Action onPositiveAction) {
            
            // The queue is cleared before the caller's callback runs, so the callback always sees
            // an empty queue.
            DialogButton positiveButton = new DialogButton(YesLabel, DialogButtonStyle.Important, () => {
                songQueue.Clear();
                onPositiveAction?.Invoke();
            });

            // The cancel button carries no action, so choosing it leaves the queue untouched.
            DialogButton negativeButton = new DialogButton(CancelLabel, DialogButtonStyle.Normal, null);
            
            StyledDialogBuilder builder = new StyledDialogBuilder()
                .SetTitle(ClearSongQueueTitle)
                .SetMessage(ClearSongQueueText)
                .AddButtons(positiveButton, negativeButton)
                .SetIsDismissible(false);

            dialogPresenter.Show(builder.Build());
        }

        public void SingLast(KaraokeSong karaokeSong, Action actionOnSuccess = null) {
            Sing(karaokeSong, () => {
                actionOnSuccess?.Invoke();
                // A count of 1 means the new song is the only one queued: adding to an empty queue
                // opens the player tab, while adding a third song does not.
                if (songQueue.Songs.Count == 1) {
                    commandManager.TabMenuController?.NavigateToPlayerTab();
                }
            }, songQueue.AddAtEnd);
        }

        public void SingNext(KaraokeSong karaokeSong, Action actionOnSuccess = null) {
            Sing(karaokeSong, () => {
                actionOnSuccess?.Invoke();
                if (songQueue.Songs.Count == 1) {
                    commandManager.TabMenuController?.NavigateToPlayerTab();
                }
            }, songQueue.AddAfter);
        }

        public void SingNow(KaraokeSong karaokeSong, Action actionOnSuccess = null) {
            Sing(karaokeSong, () => {
                actionOnSuccess?.Invoke();
                // Unlike SingLast and SingNext, this always opens the player tab, whatever the
                // queue length.
                commandManager.TabMenuController?.NavigateToPlayerTab();
            }, songQueue.AddNow);
        }

        public void SingSongList(List<KaraokeSong> songList, SongQueueAddType addType) {
            
            // The same check-then-popup pattern as Sing, but the popup's confirm action replaces
            // the whole queue with the list. Navigation happens only for SongQueueAddType.Now.
            if (songQueue.CanAddSongList(songList)) {
                SkipAutoPlayNextSong = false;
                songQueue.AddSongList(songList, addType);
                
                if (addType == SongQueueAddType.Now) {
                    commandManager.TabMenuController?.NavigateToPlayerTab();
                }
            }  else {
                limitedSongQueuePopup.ShowPopup(() => {
                    songQueue.Clear();
                    SkipAutoPlayNextSong = false;
                    songQueue.AddSongList(songList, addType);
                    
                    if (addType == SongQueueAddType.Now) {
                        commandManager.TabMenuController?.NavigateToPlayerTab();
                    }
                }, songQueue.MaxSongs);
            }

        }

        /// <summary>
        /// singAction is one of songQueue's AddAtEnd, AddAfter or AddNow. On the direct path its
        /// bool result is ignored and actionOnSuccess always runs. After the popup's clear,
        /// actionOnSuccess runs only when singAction returns true.
        /// </summary>
        private void Sing(KaraokeSong karaokeSong, Action actionOnSuccess, Func<KaraokeSong, bool> singAction) {
            
            if (songQueue.CanAddSong(karaokeSong)) {
                SkipAutoPlayNextSong = false;
                singAction.Invoke(karaokeSong);
                actionOnSuccess.Invoke();
            }  else {
                // MaxSongs is handed to the popup alongside the callback that clears the queue and
                // retries the insert.
                limitedSongQueuePopup.ShowPopup(() => {
                    songQueue.Clear();
                    SkipAutoPlayNextSong = false;
                    if (singAction.Invoke(karaokeSong)) {
                        actionOnSuccess.Invoke();    
                    }
                }, songQueue.MaxSongs);
            }
        }
    }
}

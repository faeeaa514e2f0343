/*
 * Builds the popup menus for a karaoke song, either from a song listing or from a cell of the song
 * queue. Each item pairs an upper-cased label and a ContextMenuItemType code with an action
 * closure, and nothing changes until that action runs. Which queue items appear is decided from
 * the queue state read while the menu is built. The queue-cell actions read that state again when
 * invoked. Favorite items go through the favorite manager, or, without the MyPreferences feature,
 * open the paid-feature popup.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using Communication.Galaxie;
using SyviRen.Core.Component;
using SyviRen.Core.Resources;
using SyviRen.Core.Features;
using SyviRen.Core.Player;
using Cyrodor.UI.Core.API.Menu;
using static SyviRen.Core.Model.PlayerModel;
using Communication.Galaxie.Model;
using SyviRen.Core.Constants;

namespace SyviRen.Core.Popup
{
	/// <summary>
	/// Builds the popup menu items shown for karaoke songs.
	/// </summary>
	public class PopupMenuBuilder : IPopupMenuBuilder
	{
        private readonly IFavoriteManager favoriteManager;
        private readonly SyviRen.Core.Component.ILimitedFeaturePopup limitedFeaturePopup;
        private readonly ISingManager singManager;
        private readonly ISongQueue songQueue;

        public PopupMenuBuilder(
            ISingManager singManager,
            IFavoriteManager favoriteManager,
            ISongQueue songQueue,
            ILimitedFeaturePopup limitedFeaturePopup)
		{
            // Every collaborator is null-checked here, so the menu methods and their closures use
            // the fields without further tests.
            this.singManager = singManager ?? throw new ArgumentNullException(nameof(singManager));
            this.favoriteManager = favoriteManager ?? throw new ArgumentNullException(nameof(favoriteManager));
            this.songQueue = songQueue ?? throw new ArgumentNullException(nameof(songQueue));
            this.limitedFeaturePopup = limitedFeaturePopup ?? throw new ArgumentNullException(nameof(limitedFeaturePopup));
        }

        /// <summary>
        /// Sing Now always comes first, and the number of queued songs decides the rest. An empty
        /// queue gives only Sing Now and the favorite item, one queued song adds Sing Next, and two
        /// or more add Sing Last as well.
        /// </summary>
        public IList<PopupMenuItem> GetKaraokeSongMenuItems(KaraokeSong karaokeSong)
        {
            List<PopupMenuItem> menuItems = new List<PopupMenuItem>();

            PopupMenuItem singNow = new PopupMenuItem(Strings.SingNow.ToUpper(), () =>
            {
                this.singManager.SingNow(karaokeSong);
            }, (int)ContextMenuItemType.SongQueueSingNow);
            menuItems.Add(singNow);

            if (this.songQueue.Songs.Count > 0)
            {
                PopupMenuItem singNext = new PopupMenuItem(Strings.SingNext.ToUpper(), () => this.singManager.SingNext(karaokeSong), (int)ContextMenuItemType.SongQueueAddNext);
                menuItems.Add(singNext);
            }

            if (this.songQueue.Songs.Count > 1)
            {
                PopupMenuItem singLast = new PopupMenuItem(Strings.SingLast.ToUpper(), () => this.singManager.SingLast(karaokeSong), (int)ContextMenuItemType.SongQueueAddLast);
                menuItems.Add(singLast);
            }

            // Without MyPreferences an Add To Favorite item is still added, but its action opens
            // the paid-feature popup for MyPreferences instead of changing the like status.
            if (FeatureService.Service.HasFeature(Feature.MyPreferences))
            {
                // The item is chosen from LikeStatus at build time: any status other than Liked
                // offers adding, while Liked offers removal, which sets the status to Unsetted.
                if (karaokeSong.LikeStatus != LikeStatus.Liked)
                {
                    PopupMenuItem addToFavorite = new PopupMenuItem(Strings.AddToFavorite.ToUpper(), () =>
                    {
                        this.favoriteManager.SetFavorite(LikeableType.KaraokeSong, karaokeSong.ID, LikeStatus.Liked);
                    }, (int)ContextMenuItemType.AddToFavorite);
                    menuItems.Add(addToFavorite);
                }
                else
                {
                    PopupMenuItem removeFromFavorite = new PopupMenuItem(Strings.RemoveFromFavorites.ToUpper(), () =>
                    {
                        this.favoriteManager.SetFavorite(LikeableType.KaraokeSong, karaokeSong.ID, LikeStatus.Unsetted);
                    }, (int)ContextMenuItemType.RemoveFromFavorite);
                    menuItems.Add(removeFromFavorite);
                }
            }
            else
            {
                PopupMenuItem addToFavorite = new PopupMenuItem(Strings.AddToFavorite.ToUpper(),
                    () => this.limitedFeaturePopup.ShowPaidFeaturePopup(Constants.LimitedPaidFeatureType.MyPreferences), (int)ContextMenuItemType.AddToFavorite);
                menuItems.Add(addToFavorite);
            }

            return menuItems;
        }

        /// <summary>
        /// Returns null, not an empty list, when no song is given. Otherwise the order is Sing Now,
        /// Sing Next and Sing Last where they apply, then Remove From Queue in every case, then one
        /// favorite item.
        /// </summary>
        public IList<PopupMenuItem> GetSongQueueCellMenuItems(KaraokeSong karaokeSong, SongQueueRepeatType songQueueRepeatType)
        {
            if (karaokeSong == null)
            {
                return null;
            }

            List<PopupMenuItem> menuItems = new List<PopupMenuItem>();

            // Snapshot taken at build time. IndexOf gives -1 for a song that is not in the queue,
            // and the flags below test for that.
            int numSongsQueued = this.songQueue.Songs.Count;
            KaraokeSong currentSong = this.songQueue.CurrentSong;
            int indexOfCurrentSong = this.songQueue.Songs.IndexOf(currentSong);
            int indexOfKaraokeSong = this.songQueue.Songs.IndexOf(karaokeSong);

            // The flags pick the items to show: canBeQueuedLast is true when the song already sits
            // last, and canBeQueuedNext when it sits right after the current song, and each hides
            // its item. Example: queue [A, B, C] with A current and B pressed gives canSingNow
            // true, canBeQueuedNext true (1 == 0 + 1) and canBeQueuedLast false (1 != 2), so Sing
            // Now and Sing Last are shown but Sing Next is not.
            bool canSingNow = (currentSong != karaokeSong);
            bool canBeQueuedLast = (indexOfKaraokeSong != -1) && (indexOfKaraokeSong == numSongsQueued - 1);
            bool canBeQueuedNext = (indexOfCurrentSong != -1) && (indexOfKaraokeSong != -1) && (indexOfKaraokeSong == indexOfCurrentSong + 1);

            if (canSingNow)
            {
                // The closures share these locals with the method and with each other, and they
                // reassign them from the live queue when run, since the queue can change between
                // building the menu and the click.
                Action singNowAction = () =>
                {
                    currentSong = this.songQueue.CurrentSong;
                    if (currentSong != karaokeSong)
                    {
                        this.songQueue.CurrentSong = karaokeSong;
                    }
                };

                PopupMenuItem singNow = new PopupMenuItem(Strings.SingNow.ToUpper(), singNowAction, (int)ContextMenuItemType.SongQueueSingNow);
                menuItems.Add(singNow);
            }

            // Sing Next is offered only for a song that is not current. Its action moves the song
            // to just after the current song, and it does nothing if the song has since become
            // current or already sits there.
            if ((canSingNow) && (!canBeQueuedNext))
            {
                Action singNextAction = () =>
                {
                    currentSong = this.songQueue.CurrentSong;
                    if (currentSong != karaokeSong)
                    {
                        indexOfCurrentSong = this.songQueue.Songs.IndexOf(currentSong);
                        indexOfKaraokeSong = this.songQueue.Songs.IndexOf(karaokeSong);

                        if (indexOfKaraokeSong != indexOfCurrentSong + 1)
                        {
                            this.songQueue.MoveTo(karaokeSong, indexOfCurrentSong + 1);
                        }
                    }
                };

                PopupMenuItem singNext = new PopupMenuItem(Strings.SingNext.ToUpper(), singNextAction, (int)ContextMenuItemType.SongQueueSingNext);
                menuItems.Add(singNext);
            }

            if (!canBeQueuedLast)
            {
                // Moves the song to the end only when it is in the queue and not already last. If
                // it is the current song, current first passes to the song after it. Example: [A,
                // B, C] with A current gives index 0 < 2, so B becomes current and A is moved to
                // position 3.
                Action singLastAction = () =>
                {
                    currentSong = this.songQueue.CurrentSong;
                    numSongsQueued = this.songQueue.Songs.Count;
                    indexOfKaraokeSong = this.songQueue.Songs.IndexOf(karaokeSong);

                    if ((indexOfKaraokeSong >= 0) && (indexOfKaraokeSong < numSongsQueued - 1))
                    {
                        if (currentSong == karaokeSong)
                        {
                            this.songQueue.CurrentSong = this.songQueue.Songs[indexOfKaraokeSong + 1];
                        }

                        this.songQueue.MoveTo(karaokeSong, numSongsQueued);
                    }
                };

                PopupMenuItem singLast = new PopupMenuItem(Strings.SingLast.ToUpper(), singLastAction, (int)ContextMenuItemType.SongQueueSingLast);
                menuItems.Add(singLast);
            }

            // When the removed song is current and has a song after it, current passes to that
            // song before the removal. Otherwise, with RepeatAll and the last-index test met,
            // current wraps to the first queued song. Remove is then called in either case.
            Action removeFromSongQueue = () =>
            {
                currentSong = this.songQueue.CurrentSong;
                numSongsQueued = this.songQueue.Songs.Count;
                indexOfKaraokeSong = this.songQueue.Songs.IndexOf(karaokeSong);

                if (currentSong == karaokeSong)
                {
                    if ((indexOfKaraokeSong >= 0) && (indexOfKaraokeSong < numSongsQueued - 1))
                    {
                        this.songQueue.CurrentSong = this.songQueue.Songs[indexOfKaraokeSong + 1];
                    }
                    else if ((indexOfCurrentSong == numSongsQueued - 1)
                        && (songQueueRepeatType == SongQueueRepeatType.RepeatAll))
                    {
                        this.songQueue.CurrentSong = this.songQueue.Songs[0];
                    }
                }

                this.songQueue.Remove(karaokeSong);
            };

            PopupMenuItem removeFromQueue = new PopupMenuItem(Strings.RemoveFromQueue.ToUpper(), removeFromSongQueue, (int)ContextMenuItemType.SongQueueRemove);
            menuItems.Add(removeFromQueue);

            // Same favorite logic as the song listing menu, appended after the queue items.
            if (FeatureService.Service.HasFeature(Feature.MyPreferences))
            {
                if (karaokeSong.LikeStatus != LikeStatus.Liked)
                {
                    PopupMenuItem addToFavorite = new PopupMenuItem(Strings.AddToFavorite.ToUpper(), () =>
                    {
                        this.favoriteManager.SetFavorite(LikeableType.KaraokeSong, karaokeSong.ID, LikeStatus.Liked);
                    }, (int)ContextMenuItemType.AddToFavorite);
                    menuItems.Add(addToFavorite);
                }
                else
                {
                    PopupMenuItem removeFromFavorite = new PopupMenuItem(Strings.RemoveFromFavorites.ToUpper(), () =>
                    {
                        this.favoriteManager.SetFavorite(LikeableType.KaraokeSong, karaokeSong.ID, LikeStatus.Unsetted);
                    }, (int)ContextMenuItemType.RemoveFromFavorite);
                    menuItems.Add(removeFromFavorite);
                }
            }
            else
            {
                PopupMenuItem addToFavorite = new PopupMenuItem(Strings.AddToFavorite.ToUpper()
                    , () => this.limitedFeaturePopup.ShowPaidFeaturePopup(Constants.LimitedPaidFeatureType.MyPreferences), (int)ContextMenuItemType.AddToFavorite);
                menuItems.Add(addToFavorite);
            }

            return menuItems;
        }
    }
}

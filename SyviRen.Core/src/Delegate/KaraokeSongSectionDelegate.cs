/*
 * Fills one karaoke row of the home page with at most 10 items of its Section, choosing what to
 * bind by each item's SKItemType. UpdateView binds song data, picks the song badge from
 * subscription state and asset access, and wires taps to SingLast and ShowSongMenu. Custom and
 * empty items get their own click actions. The constructor subscribes to the favorite manager's
 * FavoriteChanged event to keep the LikeStatus of listed songs current, and Dispose(true) removes
 * that handler.
 */
using System;
using Communication.Galaxie;
using Communication.Galaxie.Model;
using SyviRen.Core.Component;
using SyviRen.Core.Constants;
using SyviRen.Core.Model;
using SyviRen.Core.Resources;
using SyviRen.Core.Settings;
using SyviRen.Core.Values;
using Cyrodor.UI.Core.API.Utils;
using Cyrodor.UI.Core.API.Graphic;
using Cyrodor.UI.Core.API.Component.ContextualMenu;
using Cyrodor.UI.Core.API.Property.Interface;
using Cyrodor.UI.Core.API.Component;
using Cyrodor.UI.Core.API.UIElement;

namespace SyviRen.Core.Delegate
{
    public class KaraokeSongSectionDelegate : SectionBaseDelegate
    {
        private readonly IFavoriteManager favoriteManager;

        public override int ItemViewTypeCount { get; } = 3;

        public KaraokeSongSectionDelegate(IFavoriteManager favoriteManager)
        {
            this.favoriteManager = favoriteManager ?? throw new ArgumentNullException(nameof(favoriteManager));

            favoriteManager.FavoriteChanged += FavoriteChanged;
        }

        /// <summary>
        /// Caps the row at 10 items: 15 section items show 10, 3 show 3, and a null Section or item
        /// list shows none. HomeCollectionDelegate shows its view-more link when a karaoke section
        /// has more than 10 items.
        /// </summary>
        public override int Count => Math.Min(Section?.SectionItems?.Count ?? 0, 10);

        /// <summary>
        /// Check if current and is subscribed to the service to filter content
        /// </summary>
        public Func<bool> IsSubscribed { get; set; }

        /// <summary>
        /// Navigate to the playlist / artist ect. ...
        /// </summary>
        public Action<Section> NavigateToSongList { get; set; }

        public Action<KaraokeSong, IAnchor> ShowSongMenu { get; set; }

        public Action<KaraokeSong, Action> SingLast { get; set; }

        public override CollectionItemLayoutParams GetItemLayoutParams(int itemViewType)
        {
            return new CollectionItemLayoutParams
            {
                Width = Dimensions.GetHomeIconSize() + Dimensions.GetHomePaddingItems(),
                Height = Dimensions.GetHomeSongIconSize(),
            };
        }

        public override int GetItemViewType(int position)
        {
            // The item's SKItemType value is its view type id, which GetView and UpdateView cast
            // back.
            return (int)Section.SectionItems[position].Type;
        }

        public override IUIElement GetView(int itemViewType)
        {
            var type = (SKItemType)itemViewType;

            switch (type)
            {
                case SKItemType.KaraokeSong:
                    return new SectionSongElement
                    {
                        BackgroundColor = Color.TRANSPARENT,
                        PaddingLeft = Dimensions.GetHomePaddingItems() / 2,
                        PaddingRight = Dimensions.GetHomePaddingItems() / 2,
                    };

                case SKItemType.CustomItem:
                // Custom and empty items use the same element setup as songs; only UpdateView
                // treats them differently.
                case SKItemType.EmptyItem:
                    return new SectionSongElement
                    {
                        BackgroundColor = Color.TRANSPARENT,
                        PaddingLeft = Dimensions.GetHomePaddingItems() / 2,
                        PaddingRight = Dimensions.GetHomePaddingItems() / 2,
                    };
            }

            // Any other item type gets no view.
            return null;
        }

        public override void UpdateView(IUIElement view, int itemViewType, int position)
        {
            var type = (SKItemType)itemViewType;

            switch (type)
            {
                case SKItemType.KaraokeSong:
                {
                    var songView = (SectionSongElement)view;

                    var songData = Section.SectionItems[position].KaraokeSong;

                    // An item without song data leaves the view as it was bound before.
                    if (songData == null)
                    {
                        break;
                    }

                    songView.ImageUrl = string.IsNullOrEmpty(songData.CoverMedium) ? null : songData.CoverMedium;

                    // IsSubscribed is invoked without a null check, so it must be set before songs
                    // are bound.
                    var iconType = SongIconTypeHelper.GetIconType(IsSubscribed.Invoke(), songData.AssetAccess);

                    // Free songs use a large or normal badge depending on the device type, with a
                    // separate image set for brands other than SELLEZO. Purchased songs have no
                    // tablet variant, and any other icon type clears the badge.
                    switch (iconType)
                    {
                        case SongIconType.Free:
                            if (AppType.Brand == AppBrand.SELLEZO)
                            {
                                songView.SongTypeImage = DeviceUtils.IsTablet ? Images.FreeSongLarge : Images.FreeSong;
                            }
                            else
                            {
                                songView.SongTypeImage = DeviceUtils.IsTablet ? Images.FreeSongLargeSk : Images.FreeSongSk;
                            }
                            break;

                        case SongIconType.Purchased:
                            songView.SongTypeImage = AppType.Brand == AppBrand.SELLEZO ? Images.PurchasedSong : Images.PurchasedSongSk;
                            break;

                        default:
                            songView.SongTypeImage = null;
                            break;
                    }

                    songView.OptionsImageIsVisible = true;
                    songView.Name = songData.Name.ToUpper();
                    songView.SubName = songData.ArtistDisplay;

                    // Tapping the cover queues the song through SingLast and passes the toast as
                    // its success callback, so the feedback appears only if the handler calls that
                    // callback.
                    songView.ImageAction = () => SingLastAction(songData, () => { songView.StartToastAnimation(Strings.SongQueuedFeedback); });

                    // Tapping the name opens the song menu anchored on the view's AnchorSubset.
                    songView.NameAction = () => ShowSongMenuAction(songData, new AnchorElementSubset(songView, songView.AnchorSubset));
                }
                    break;

                case SKItemType.CustomItem:
                case SKItemType.EmptyItem:
                    var customItemView = (SectionSongElement)view;

                    // Items that are not a CustomListItem leave the view untouched.
                    if (Section.SectionItems[position] is CustomListItem customListItem)
                    {
                        // ImageResource is only replaced when a HomeImage is given.
                        if (customListItem.HomeImage != null)
                        {
                            customItemView.ImageResource = customListItem.HomeImage;
                        }

                        customItemView.Name = customListItem.Name.ToUpper();

                        if (customListItem.Type == SKItemType.EmptyItem)
                        {
                            // The chained assignment sets both the image tap and the name tap. An
                            // empty item opens the full song list of the Section, while other
                            // items run their own ClickAction.
                            customItemView.ImageAction = customItemView.NameAction = () => NavigateToSongList.Invoke(Section);
                        }
                        else
                        {
                            customItemView.ImageAction = customItemView.NameAction = customListItem.ClickAction;
                        }
                    }

                    break;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Detaches from the favorite manager, whose event would otherwise keep this
                // delegate referenced.
                favoriteManager.FavoriteChanged -= FavoriteChanged;
            }

            base.Dispose(disposing);
        }

        private void FavoriteChanged(object sender, FavoriteChangedEventArgs favoriteChangedEventArgs)
        {
            // Scans every section item, not just the first 10 shown, and updates LikeStatus on
            // each song whose ID matches; no view is reloaded here.
            foreach (var sectionItem in Section.SectionItems)
            {
                var eventSong = sectionItem.KaraokeSong;

                if (eventSong == null)
                {
                    continue;
                }

                if (favoriteChangedEventArgs.ID == eventSong.ID)
                {
                    eventSong.LikeStatus = favoriteChangedEventArgs.LikeStatus;
                }
            }
        }

        private void ShowSongMenuAction(KaraokeSong songData, IAnchor anchor)
        {
            // Both helpers use null-conditional calls, so an unset handler makes the tap do
            // nothing.
            ShowSongMenu?.Invoke(songData, anchor);
        }

        private void SingLastAction(KaraokeSong songData, Action actionOnSuccess)
        {
            SingLast?.Invoke(songData, actionOnSuccess);
        }
    }
}

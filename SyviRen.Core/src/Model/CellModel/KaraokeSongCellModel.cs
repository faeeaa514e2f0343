/*
 * A list cell model for one karaoke song that tracks its icon, whether it is the current song,
 * whether it was played and whether it is a favorite. It subscribes to the favorite manager when
 * constructed and unsubscribes in Dispose, so the cell keeps receiving favorite changes until it
 * is disposed. A change for this song's ID updates both IsFavorite and the song's own LikeStatus.
 * Most setters skip equal values, but IsFavorite notifies on every assignment.
 */
using System;
using Communication.Galaxie;
using Communication.Galaxie.Model;
using SyviRen.Core.Constants;
using Cyrodor.UI.Core.API.UIElement;

namespace SyviRen.Core.Model.CellModel
{
    public class KaraokeSongCellModel : global::Cyrodor.UI.Core.API.List.Model.CellModel
    {
        readonly IFavoriteManager favoriteManager;

        SongIconType iconType;
        bool isCurrentSong;
        bool isFavorite;
        KaraokeSong karaokeSong;
        bool wasPlayed;

        public KaraokeSongCellModel(IFavoriteManager favoriteManager)
        {
            // A null manager throws here, before any subscription is made.
            this.favoriteManager = favoriteManager ?? throw new ArgumentNullException(nameof(favoriteManager));
            favoriteManager.FavoriteChanged += FavoriteChanged;
        }

        public SongIconType IconType 
        { 
            get => iconType;
            set 
            {
                if (value == iconType)
                {
                    return;
                }

                iconType = value;
                OnPropertyChanged(nameof(IconType));
            }
        }

        public bool IsCurrentSong
        {
            get => isCurrentSong;
            set
            {
                if (value == isCurrentSong)
                {
                    return;
                }

                isCurrentSong = value;
                OnPropertyChanged(nameof(IsCurrentSong));
            }
        }

        public override bool IsEnabled 
        { 
            get => true;
            set {} 
        }

        public bool IsFavorite
        {
            get => isFavorite;
            // This setter has no equality check, so assigning the same value still raises a change
            // notification.
            set
            {
                isFavorite = value;
                OnPropertyChanged(nameof(IsFavorite));
            }
        }

        public KaraokeSong KaraokeSong
        {
            get => karaokeSong;
            set
            {
                // The comparison is by reference, so a different KaraokeSong instance with the
                // same ID still replaces the current one and notifies.
                if (value == karaokeSong)
                {
                    return;
                }

                karaokeSong = value;
                OnPropertyChanged(nameof(KaraokeSong));
            }
        }

        public bool WasPlayed
        {
            get => wasPlayed;
            set
            {
                if (value == wasPlayed)
                {
                    return;
                }

                wasPlayed = value;
                OnPropertyChanged(nameof(WasPlayed));
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                favoriteManager.FavoriteChanged -= FavoriteChanged;
            }
            
            base.Dispose(disposing);
        }

        void FavoriteChanged(object sender, FavoriteChangedEventArgs favoriteChangedEventArgs)
        {
            // Changes for other songs are ignored, and karaokeSong is read here, so a song must be
            // assigned before the manager raises a change.
            if (favoriteChangedEventArgs.ID == karaokeSong.ID)
            {
                // Only Liked counts as a favorite, and any other status clears the flag.
                IsFavorite = (favoriteChangedEventArgs.LikeStatus == LikeStatus.Liked);
                karaokeSong.LikeStatus = favoriteChangedEventArgs.LikeStatus;
            }
        }
    }
}

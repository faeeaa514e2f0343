/*
 * Supplies default paging options and data-option lists for artist, search, purchased-song and
 * song-list requests. The constructor builds every list and option once. The search and
 * purchased-songs options get their DataOption only after the lists they point to exist. The
 * getters hand out the same list instances each time, so a caller that mutates one changes it for
 * every later user. CreateArtistPaginatedListOption instead builds a fresh struct on each get,
 * though that struct still shares the karaoke song list.
 */
using System;
using System.Collections.Generic;

namespace Communication.Galaxie.Request.Parameters
{
    public class RequestDefaultValues : IRequestDefaultValues, IDisposable
    {
        /// <summary>
        /// Assigned once in the constructor. It sorts artists by popularity in descending order, 25
        /// per page, with MaxItem 0 and PageIndex left at 0.
        /// </summary>
        public PaginatedListOption DefaultKaraokeArtistGetListPaginatedListOption { get; }

        /// <summary>
        /// Built anew on every get, so changes to the returned copy never reach other callers.
        /// Alphabetical ascending, 25 per page, with DataOption set to the shared karaoke song
        /// list.
        /// </summary>
        public PaginatedListOption CreateArtistPaginatedListOption
        {
            get => new PaginatedListOption
            {
                DataOption = this.dataOptionDefaultKaraokeSong,
                MaxItem = 0,
                PageSize = 25,
                SortOrder = SortOrder.Ascending,
                SortCriteria = SortCriteria.Alphabetical,
            };
        }
        
        /// <summary>
        /// Returns the same list that the purchased-songs option uses as its DataOption.
        /// </summary>
        public IList<DataOption> DefaultKaraokeSongOption => this.dataOptionDefaultKaraokeSong;

        public PaginatedListOption DefaultPurchasedSongsPaginatedListOption => this.defaultPurchasedSongsPaginatedListOption;

        public PaginatedListOption DefaultSearchPaginatedListOption => this.defaultSearchPaginatedListOption;

        public IList<DataOption> DefaultSongListDataOptions => this.dataOptionSongList;

        public RequestDefaultValues()
        {
            DefaultKaraokeArtistGetListPaginatedListOption = new PaginatedListOption
            {
                DataOption = new[] { DataOption.ArtistRelatedKaraokeCount },
                MaxItem = 0,
                PageSize = 25,
                SortOrder = SortOrder.Descending,
                SortCriteria = SortCriteria.Popularity
            };

            this.dataOptionDefaultKaraokeSong = new List<DataOption>
            {
                DataOption.AlbumCoverMedium,
                DataOption.AlbumCoverSmall,
                DataOption.KaraokeLikeStatus
            };

            this.dataOptionDefaultSearch = new List<DataOption>
            {
                DataOption.AlbumCoverMedium,
                DataOption.AlbumCoverSmall,
                DataOption.ArtistRelatedKaraokeCount,
                DataOption.KaraokeLikeStatus
            };

            this.dataOptionSongList = new List<DataOption>
            {
                DataOption.AlbumCoverMedium,
                DataOption.AlbumCoverSmall,
                DataOption.KaraokeFilterArtMedium,
                DataOption.KaraokeHeaderFilterArtMedium,
                DataOption.KaraokePartyMixCoverMedium,
                DataOption.KaraokeHeaderPartyMixMedium,
                DataOption.KaraokeLikeStatus
            };

            // Initialized without DataOption, because the lists it refers to are attached below.
            this.defaultPurchasedSongsPaginatedListOption = new PaginatedListOption
            {
                MaxItem = 0,
                PageSize = 25,
                SortOrder = SortOrder.Descending,
                SortCriteria = SortCriteria.DateAdded
            };

            this.defaultSearchPaginatedListOption = new PaginatedListOption
            {
                MaxItem = 0,
                PageSize = 25,
                SortOrder = SortOrder.Descending,
                SortCriteria = SortCriteria.NaturalOrder
            };

            // Members of a readonly struct field can be assigned only inside the constructor.
            // These two lines attach the shared lists to the stored copies, so later reads return
            // structs whose DataOption points at those lists.
            this.defaultSearchPaginatedListOption.DataOption = this.dataOptionDefaultSearch;
            this.defaultPurchasedSongsPaginatedListOption.DataOption = this.dataOptionDefaultKaraokeSong;
        }

        /// <summary>
        /// Follows the standard dispose pattern. Dispose(bool) is empty here, so disposing releases
        /// nothing unless a subclass overrides it.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
        }

        /// <summary>
        /// The null! initializers only silence nullable warnings. The constructor assigns every
        /// list before any getter can read it.
        /// </summary>
        private readonly List<DataOption> dataOptionDefaultKaraokeSong = null!;
        private readonly List<DataOption> dataOptionDefaultSearch = null!;
        private readonly List<DataOption> dataOptionSongList = null!;
        private readonly PaginatedListOption defaultPurchasedSongsPaginatedListOption;
        private readonly PaginatedListOption defaultSearchPaginatedListOption;
    }
}

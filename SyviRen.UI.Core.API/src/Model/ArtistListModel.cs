/*
 * Browses the karaoke artist list by filling in the hooks a BrowseModel subclass overrides. The
 * request promise fetches a paginated artist list, the response items are unwrapped to Artist
 * objects, and each becomes an ArtistCellModel. Existing cells are matched to new data by artist
 * Id. Header info is requested separately and is stored in SKListItem when it arrives, while a
 * failure goes to SetErrorStatus.
 */
using System.Collections;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using Communication.Galaxie.Model;
using SyviRen.Core.API;
using SyviRen.UI.Core.API.Model.CellModel;
using Cyrodor.UI.Core.API.List.Model;
using Cyrodor.UI.Core.API.Threading;
using Cyrodor.UI.Core.API.Utils;

namespace SyviRen.UI.Core.API.Model
{
    //------------------------------------------------------------------------------------------------
    public class ArtistListModel : BrowseModel
    {
        //------------------------------------------------------------------------------------------------
        public ArtistListModel(IUIThreadQueue uiThread, IRemoteQuery remoteQuery, IAccount account)
            : base(uiThread, remoteQuery, account)
        {
        }

        //------------------------------------------------------------------------------------------------
        protected override bool CellModelDataIsTheSameAsData(object data, IListItemData cellModel, bool keepIfNotSameCellModelType)
        {
            var artist = data as Artist;
            var artistCellModel = cellModel as ArtistCellModel;

            // For an ArtistCellModel, a match depends only on equal Id, and data that is null or
            // not an Artist never matches; any other cell model type gets the caller's
            // keepIfNotSameCellModelType flag back.
            if (artistCellModel != null)
                return ( artist != null && ( artist.Id == artistCellModel.Id ) );

            return keepIfNotSameCellModelType;
        }

        //------------------------------------------------------------------------------------------------
        protected override IListItemData CreateCellModel(object responseItem)
        {
            // The direct cast throws InvalidCastException if the item is not an Artist, so items
            // must be the Artist objects produced by GetResponseList.
            var artist = (Artist)responseItem;
            return new ArtistCellModel { ItemType=4, Artist=artist };
        }

        //------------------------------------------------------------------------------------------------
        protected override Promise<SyviRen.Core.API.Model.PaginatedListCore, Communication.Galaxie.Model.Error> CreateRequestPromise()
        {
            // The artist list request uses only the genre filter and the sort criteria.
            return RemoteQuery.KaraokeArtistGetList(GenreFilter, SortCriteria);
        }

        //------------------------------------------------------------------------------------------------
        protected override IList GetResponseList(IImmutableList<Communication.Galaxie.Model.PaginatedListItem> responsePaginatedList)
        {
            // Builds a new list holding each item's Data cast to Artist, in response order, and
            // throws if any Data is not an Artist.
            return responsePaginatedList.Select(pli => { var artist =(Artist) pli.Data; return artist; }).ToList();
        }

        //------------------------------------------------------------------------------------------------
        protected override void LoadHeaderInfo()
        {
            // This header request passes null first, then the genre, language and era filters.
            Promise<KaraokeFilteredListInfo, Communication.Galaxie.Model.Error> promise=
                RemoteQuery.KaraokeGetFilteredListInfoById(null, GenreFilter, LanguageFilter, EraFilter);

            // The callbacks are only attached here, so the method returns at once, and SKListItem
            // changes later when the promise resolves.
            promise.OnThen += info => { SKListItem = info; };
            promise.OnOtherwise += SetErrorStatus;
        }
    }
}

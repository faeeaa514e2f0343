/*
 * Shows a paginated list of artists whose data is handed in through PreloadedList rather than
 * fetched here. LoadData copies that list into PaginatedList and marks loading done, running after
 * a resume transition or a retry. Response items are cast to Artist, wrapped in ArtistCellModel
 * cells, and matched to incoming data by artist id.
 */
using System.Collections;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using Communication.Galaxie.Model;
using SyviRen.Core.Model.CellModel;
using Cyrodor.UI.Core.API.Threading;
using Cyrodor.UI.Core.API.Utils;
using Cyrodor.UI.Core.API.List.Model;


namespace SyviRen.Core.Model
{
    public class SearchViewAllArtistModel : PaginatedListModel<ICellModel>
    {
        public SearchViewAllArtistModel(IUIThreadQueue uiThread, IRemoteQuery remoteQuery) : base(uiThread, remoteQuery)
        {
        }

        public PaginatedListCore PreloadedList { get; set; }

        public override void ResumeTransitionComplete()
        {
            base.ResumeTransitionComplete();

            // Stops once disposed, so a model torn down during the transition does not touch its
            // list.
            if (IsDisposed) return;

            LoadData();
        }

        public override void Retry()
        {
            base.Retry();
            LoadData();
        }

        protected override bool CellModelDataIsTheSameAsData(object data, IListItemData cellModel, bool keepIfNotSameCellModelType)
        {
            // A non-Artist item yields null here, so it never matches an artist cell.
            var itemData = data as Artist;

            if (cellModel is ArtistCellModel artistCellModel)
            {
                return itemData != null && itemData.Id == artistCellModel.Id;
            }

            // Cells of any other type defer to the caller's choice.
            return keepIfNotSameCellModelType;
        }

        protected override IListItemData CreateCellModel(object responseItem)
        {
            var fetchedArtist = (Artist)responseItem;

            var result = new ArtistCellModel
            {
                ItemType = ItemType.Artist,
                Artist = fetchedArtist
            };
            
            return result;
        }

        protected override Promise<PaginatedListCore, Error> CreateRequestPromise()
        {
            return null;
        }

        protected override IList GetResponseList(IImmutableList<PaginatedListItem> responsePaginatedList)
        {
            return responsePaginatedList.Select(pli =>
            {
                // A cast failure throws if any item's Data is not an Artist.
                return (Artist)pli.Data;
            }).ToList();
        }
        
        private void LoadData()
        {
            // Only fills an empty list, so repeated resumes keep loaded pages; a null
            // PreloadedList still ends with Status Done.
            if (PaginatedList == null)
            {
                PaginatedList = PreloadedList;
                Status = LoadingStatus.Done;
            }
        }
    }
}

/*
 * Shows artist search results as a list of artist cells, filled from a list handed in through
 * PreloadedList rather than fetched page by page. When a resume transition completes or Retry
 * runs, LoadData adopts that list and marks loading Done. The base class then turns each item into
 * a cell with CreateCellModel and matches existing cells by artist Id.
 */
using Communication.Galaxie.Model;
using SyviRen.Core.API;
using SyviRen.Core.API.Model;
using SyviRen.UI.Core.API.Model.CellModel;
using SyviRen.UI.Core.Implementation.Model;
using Cyrodor.UI.Core.API.List.Model;
using Cyrodor.UI.Core.API.Threading;
using Cyrodor.UI.Core.API.Utils;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;

namespace SyviRen.UI.Core.API.Model
{
    public class SearchViewAllArtistModel : PaginatedListModel<ICellModel>
    {
        public SearchViewAllArtistModel(IUIThreadQueue uiThread, IRemoteQuery remoteQuery) : base(uiThread, remoteQuery)
        {
        }

        /// <summary>
        /// Set this before a resume completes or Retry runs, since LoadData reads it only at those
        /// moments.
        /// </summary>
        public PaginatedListCore PreloadedList { get; set; }

        protected override bool CellModelDataIsTheSameAsData(object data, IListItemData cellModel, bool keepIfNotSameCellModelType)
        {
            var responseArtist = data as Artist;

            // Artist cells match only an Artist with the same Id; other cell types follow
            // keepIfNotSameCellModelType.
            if (cellModel is ArtistCellModel artistCellModel)
            {
                return responseArtist != null && responseArtist.Id == artistCellModel.Id;
            }

            return keepIfNotSameCellModelType;
        }

        protected override IListItemData CreateCellModel(object responseItem)
        {
            // The cast throws if the item is another type; GetResponseList assumes the same.
            Artist artist = (Artist)responseItem;
            var artistCell = new ArtistCellModel { ItemType = (int)CellType.ArtistType, Artist = artist };

            return artistCell;
        }

        protected override Promise<PaginatedListCore, Error> CreateRequestPromise()
        {
            //there should be no infinite scroll, in the search view
            return null;
        }

        protected override IList GetResponseList(IImmutableList<PaginatedListItem> responsePaginatedList)
        {
            return responsePaginatedList.Select(pli => 
            {
                var artist = (Artist)pli.Data;
                return artist;
            }).ToList();
        }


        public override void ResumeTransitionComplete()
        {

            base.ResumeTransitionComplete();
            // Stops here if the model was disposed, so no list is assigned afterwards.
            if (IsDisposed)
            {
                return;
            }
            LoadData();

        }

        

        public override void Retry()
        {
            base.Retry();
            LoadData();
        }

        private void LoadData()
        {
            // Only the first call with no list adopts PreloadedList, so later resumes or retries
            // keep the current list.
            if(PaginatedList == null)
            {
                PaginatedList = PreloadedList;
                Status = LoadingStatus.Done;
            }
        }
    }
}

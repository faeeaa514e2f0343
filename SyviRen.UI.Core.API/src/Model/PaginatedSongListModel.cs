/*
 * Turns paginated song responses into KaraokeSongCellModel rows and keeps each row's song-type
 * icon in line with the account's subscription state. OnCreate reads the subscribed flag from a
 * nonzero SubscriptionPlan. It is read again whenever the account reports a plan or type change,
 * and then every current row is updated. New item lists get their icons through
 * PostProcessItemList. A list handed in through PreloadedList is applied once on resume.
 */
using System.Collections;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.ComponentModel;
using System.Linq;
using Communication.Galaxie.Model;
using SyviRen.Core;
using SyviRen.Core.Accounts;
using SyviRen.Core.Model;
using SyviRen.Core.Model.CellModel;
using Cyrodor.UI.Core.API.List.Model;
using Cyrodor.UI.Core.API.Service;
using Cyrodor.UI.Core.API.Threading;
using Cyrodor.UI.Core.API.Utils;

namespace SyviRen.UI.Core.API.Model
{
    public class PaginatedSongListModel : PaginatedListModel<ICellModel>
    {
        private readonly IAccount account;
        /// <summary>
        /// Cached result of the plan check, read by UpdateSongTypeIcon for every cell.
        /// </summary>
        private bool isSubscribed;

        public PaginatedSongListModel(IUIThreadQueue uiThread, IRemoteQuery remoteQuery, IAccount account) : base(
            uiThread, remoteQuery)
        {
            this.account = InstanceHolder.Hold(account);
        }

        /// <summary>
        /// The first ResumeTransitionComplete that finds no PaginatedList uses this and then clears
        /// it, so it applies at most once.
        /// </summary>
        public PaginatedListCore PreloadedList { get; set; }

        public override void OnCreate()
        {
            base.OnCreate();

            account.PropertyChanged += OnAccountPropertyChanged;

            isSubscribed = (int) account.SubscriptionPlan != 0;
        }

        public override void ResumeTransitionComplete()
        {
            base.ResumeTransitionComplete();

            if (IsDisposed)
            {
                return;
            }

            // An existing PaginatedList takes precedence, and the preload is left untouched.
            if (PaginatedList == null && PreloadedList != null)
            {
                ParseItems(PreloadedList);
                PreloadedList = null;
                Status = LoadingStatus.Done;
            }
        }

        protected virtual void ParseItems(PaginatedListCore paginatedList)
        {
            PaginatedList = paginatedList;
        }

        protected virtual void UpdateSongTypeIcon(IEnumerable<ICellModel> list)
        {
            if (list == null)
            {
                return;
            }

            foreach (var cellModel in list)
            {
                // Cells of other types are skipped and keep their current icon.
                var karaokeSongCellModel = cellModel as KaraokeSongCellModel;
                if (karaokeSongCellModel == null)
                {
                    continue;
                }

                karaokeSongCellModel.IconType = SongIconTypeHelper.GetIconType(isSubscribed,
                    karaokeSongCellModel.KaraokeSong.AssetAccess);
            }
        }

        /// <summary>
        /// A song matches a song cell only by ID; data that is not a KaraokeSong never matches. For
        /// other cell types, keepIfNotSameCellModelType decides.
        /// </summary>
        protected override bool CellModelDataIsTheSameAsData(object data, IListItemData cellModel,
            bool keepIfNotSameCellModelType)
        {
            var karaokeSong = data as KaraokeSong;
            var karaokeSongModel = cellModel as KaraokeSongCellModel;

            if (karaokeSongModel != null)
            {
                return karaokeSong != null && karaokeSong.ID == karaokeSongModel.Id;
            }

            return keepIfNotSameCellModelType;
        }

        protected override IListItemData CreateCellModel(object responseItem)
        {
            var karaokeSong = (KaraokeSong) responseItem;

            // The favorite manager is fetched from the service locator for each new cell.
            KaraokeSongCellModel cellModel = new KaraokeSongCellModel(ServiceLocator.GetService<IFavoriteManager>())
            {
                ItemType = ItemType.Song,
                KaraokeSong = karaokeSong
            };

            return cellModel;
        }

        protected override Promise<PaginatedListCore, Error> CreateRequestPromise()
        {
            return null;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Removes the handler added in OnCreate, so the account stops calling into a
                // disposed model.
                account.PropertyChanged -= OnAccountPropertyChanged;
            }

            base.Dispose(disposing);
        }

        protected override IList GetResponseList(IImmutableList<PaginatedListItem> responsePaginatedList)
        {
            // Each item's Data is cast to KaraokeSong; any other type throws InvalidCastException.
            var list = responsePaginatedList.Select(pli =>
            {
                KaraokeSong karaokeSong = (KaraokeSong) pli.Data;
                return karaokeSong;
            }).ToList();

            return list;
        }

        protected override void PostProcessItemList(ref List<ICellModel> tempList)
        {
            UpdateSongTypeIcon(tempList);
        }

        private void OnAccountPropertyChanged(object sender, PropertyChangedEventArgs propertyChangedEventArgs)
        {
            // Only these two property names trigger a recompute; other account changes leave the
            // icons unchanged.
            if (propertyChangedEventArgs.PropertyName == nameof(account.SubscriptionPlan) ||
                propertyChangedEventArgs.PropertyName == nameof(account.SubscriptionType))
            {
                isSubscribed = (int) account.SubscriptionPlan != 0;
                UpdateSongTypeIcon(ItemList);
            }
        }
    }
}

/*
 * Shows a fixed list of songs taken from SectionItems instead of fetching them. The first time the
 * view finishes resuming with no list yet, each section item becomes a song cell. The cells are
 * published as an immutable list and their icons are then set by the base class helper.
 */
using System.Collections.Generic;
using System.Collections.Immutable;
using Communication.Galaxie;
using Communication.Galaxie.Model;
using SyviRen.Core.Accounts;
using SyviRen.Core.Model.CellModel;
using SyviRen.Core.Resources;
using Cyrodor.UI.Core.API.Threading;
using Cyrodor.UI.Core.API.List.Model;
using SyviRen.UI.Core.API.Model;

namespace SyviRen.Core.Model
{
    public class SimpleSongListModel : PaginatedSongListModel
    {
        private readonly IFavoriteManager favoriteManager;
        /// <summary>
        /// Reused buffer: cleared and refilled on each build before being copied into ItemList.
        /// </summary>
        private readonly List<ICellModel> songList = new List<ICellModel>();
        public SimpleSongListModel(
            IUIThreadQueue uiThread,
            IRemoteQuery remoteQuery,
            IAccount account,
            IFavoriteManager favoriteManager
        )
            : base(uiThread, remoteQuery, account)
        {
            this.favoriteManager = InstanceHolder.Hold(favoriteManager);
        }

        public string ListTitle { get; set; }
        public IList<SectionItem> SectionItems { get; set; }

        /// <summary>
        /// The list is built only when ItemList is null, so later resumes keep the existing cells.
        /// SectionItems must be set before the first resume, because a null value throws in
        /// UpdateItems.
        /// </summary>
        public override void ResumeTransitionComplete()
        {
            base.ResumeTransitionComplete();
            if (ItemList == null)
            {
                UpdateItems();
            }
        }

        private void UpdateItems()
        {
            songList.Clear();
            foreach (var songSectionItem in SectionItems)
            {
                var karaokeSong = new KaraokeSongCellModel(favoriteManager) { KaraokeSong = songSectionItem.KaraokeSong };
                songList.Add(karaokeSong);
            }

            ItemList = songList.ToImmutableList();
            UpdateSongTypeIcon(ItemList);
        }
    }
}

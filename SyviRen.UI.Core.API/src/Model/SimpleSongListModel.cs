/*
 * Shows a given set of SectionItems as song cells. The list is built lazily when a resume
 * transition completes and ItemList is still null, creating one cell per section item with the
 * favorite manager. Icons are then set through the base class's UpdateSongTypeIcon.
 */
using System.Collections.Generic;
using System.Collections.Immutable;
using Communication.Galaxie.Model;
using SyviRen.Core.API;
using SyviRen.UI.Core.API.Model.CellModel;
using Cyrodor.UI.Core.API.List.Model;
using Cyrodor.UI.Core.API.Threading;

namespace SyviRen.UI.Core.API.Model
{
    public class SimpleSongListModel : PaginatedSongListModel
    {
        private readonly IFavoriteManager favoriteManager;
        private readonly List<ICellModel> songList = new List<ICellModel>(); 

        public SimpleSongListModel(IUIThreadQueue uiThread, IRemoteQuery remoteQuery, IAccount account, IFavoriteManager favoriteManager) : base(uiThread, remoteQuery, account)
        {
            this.favoriteManager = InstanceHolder.Hold(favoriteManager);
        }

        public string ListTitle { get; set; }
        public IList<SectionItem> SectionItems { get; set; }

        public override void ResumeTransitionComplete()
        {
            base.ResumeTransitionComplete();

            // Builds the list only on the first completed resume, so later resumes keep the
            // existing cells.
            if (ItemList == null)
            {
                UpdateItems();
            }
        }

        /// <summary>
        /// SectionItems must be set before this runs. songList is cleared and refilled in place,
        /// and ItemList receives an immutable copy of it.
        /// </summary>
        private void UpdateItems()
        {
            songList.Clear();
            foreach (SectionItem sectionItem in SectionItems)
            {
                KaraokeSongCellModel karaokeSongCellModel = new KaraokeSongCellModel(favoriteManager) { KaraokeSong = sectionItem.KaraokeSong };
                songList.Add(karaokeSongCellModel);
            }
            
            ItemList = songList.ToImmutableList();
            UpdateSongTypeIcon(ItemList);
        }
    }
}

/*
 * Shows one party mix, fetched by PartyMixID, as a song list and sends its songs to the sing
 * queue. Resume and Retry both call LoadData, which runs only while no promise is held. A
 * successful response keeps the promise, so later resumes do not reload, while an error clears it
 * so Retry can ask again. The first returned mix fills PartyMixItem, songList and ItemList. The
 * queue actions cap the song count at the free space left in the queue.
 */
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using Communication.Galaxie.Model;
using Communication.Galaxie.Request.Parameters;
using SyviRen.Core.API;
using SyviRen.Core.API.Model;
using SyviRen.UI.Core.API.Controller.PartyMix;
using SyviRen.UI.Core.API.Model.CellModel;
using SyviRen.UI.Core.API.Navigation.Flow;
using SyviRen.UI.Core.Implementation.Model;
using Cyrodor.UI.Core.API.Threading;
using Cyrodor.UI.Core.API.Utils;

namespace SyviRen.UI.Core.API.Model
{
    public class PartyMixModel : PaginatedSongListModel
    {
        /// <summary>
        /// Reused buffer for building cells; ItemList receives an immutable snapshot, so clearing
        /// this buffer later does not change the published list.
        /// </summary>
        private readonly List<ICellModel> songCellList = new List<ICellModel>();
        private readonly IRequestDefaultValues defaultValues;
        private readonly IFavoriteManager favoriteManager;
        private readonly ISingManager singManager;
        private readonly ISongQueue songQueue;

        public string PartyMixID { get; set; }

        public KaraokePartyMix PartyMixItem { get; set; }

        private Promise<KaraokePartyMixList, Error> promise;
        /// <summary>
        /// Raw songs of the loaded mix, used by the queue actions; null until a response arrives.
        /// </summary>
        private List<KaraokeSong> songList;

        public PartyMixModel(IUIThreadQueue uiThread, IRemoteQuery remoteQuery, IAccount account,
            ISingManager singManager, IRequestDefaultValues defaultValues, IFavoriteManager favoriteManager,
            ISongQueue songQueue) :
            base(uiThread, remoteQuery, account)
        {
            this.defaultValues = InstanceHolder.Hold(defaultValues);
            this.favoriteManager = InstanceHolder.Hold(favoriteManager);
            this.songQueue = InstanceHolder.Hold(songQueue);
            this.singManager = InstanceHolder.Hold(singManager);
        }

        public void AddToQueue()
        {
            int songsCanBeAdded = NumberOfSongCanBeAdded();
            if (songsCanBeAdded != -1)
            {
                List<KaraokeSong> addList = songList.GetRange(0, songsCanBeAdded);
                singManager.SingSongList(addList, SongQueueAddType.AddTop);
            }
            else
            {
                singManager.SingSongList(songList, SongQueueAddType.AddTop);
            }
        }

        /// <summary>
        /// Empties the queue first, so PlayNow computes its cap against an empty queue.
        /// </summary>
        public void ClearQueueAndPlay()
        {
            songQueue.Clear();
            PlayNow();
        }
        
        /// <summary>
        /// Returns the free slots only when the mix holds more songs than fit, and -1 when the
        /// whole list fits. Example: MaxSongs 50 with 45 queued and 8 songs gives 5, so GetRange(0,
        /// 5) adds the first five; with 3 songs it gives -1. A null songList compares false and
        /// also returns -1.
        /// </summary>
        public int NumberOfSongCanBeAdded()
        {
            int maxNumberOfSongCanBeAdded = songQueue.MaxSongs - songQueue.Songs.Count;

            if (songList?.Count > maxNumberOfSongCanBeAdded)
            {
                return maxNumberOfSongCanBeAdded;
            }

            return -1;
        }

        /// <summary>
        /// Uses the same capping as AddToQueue, but adds the songs with AddFirst instead of AddTop.
        /// </summary>
        public void PlayNow()
        {
            int songsCanBeAdded = NumberOfSongCanBeAdded();

            if (songsCanBeAdded != -1)
            {
                List<KaraokeSong> addList = songList.GetRange(0, songsCanBeAdded);

                singManager.SingSongList(addList, SongQueueAddType.AddFirst);
            }
            else
            {
                singManager.SingSongList(songList, SongQueueAddType.AddFirst);
            }
        }

        public void ReplaceQueue()
        {
            songQueue.Clear();
            
            PlayNow();
        }

        public override void ResumeTransitionComplete()
        {
            base.ResumeTransitionComplete();

            // The base call may dispose the model, so no request is started then.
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
            // A request that is in flight or has already succeeded blocks another one.
            if (promise == null)
            {
                Status = LoadingStatus.Loading;
                promise = RemoteQuery.KaraokeGetPartyMixesByIds(new List<string> {PartyMixID},
                    defaultValues.DefaultSongListDataOptions, defaultValues.DefaultKaraokeSongOption);
                promise.OnThen += OnPartyMixReceived;
                promise.OnOtherwise += error =>
                {
                    OnPromiseError(error);
                    // Clearing the promise lets the next Retry or resume start a fresh request.
                    promise = null;
                };
            }
        }

        private void OnPartyMixReceived(KaraokePartyMixList partyMixList)
        {
            // An empty result still ends in Done and leaves the earlier items and PartyMixItem
            // unchanged.
            if (partyMixList.KaraokePartyMixes.Count > 0)
            {
                PartyMixItem = partyMixList.KaraokePartyMixes.First();
                UpdateItems(partyMixList.KaraokePartyMixes.First().SongList);
            }

            Status = LoadingStatus.Done;
        }

        private void UpdateItems(List<KaraokeSong> karaokeSongList)
        {
            songList = karaokeSongList;
            songCellList.Clear();
            foreach (KaraokeSong karaokeSong in karaokeSongList)
            {
                // Cells are built here with the held favorite manager rather than through
                // CreateCellModel.
                KaraokeSongCellModel cellModel = new KaraokeSongCellModel(favoriteManager)
                {
                    KaraokeSong = karaokeSong
                };

                songCellList.Add(cellModel);
            }

            ItemList = songCellList.ToImmutableList();

            // Sets each new cell's icon from the current subscription flag once the list is
            // published.
            UpdateSongTypeIcon(ItemList);
        }
    }
}

/*
 * Loads one party mix by its id and turns its songs into song cells for a list. OnCreate and Retry
 * both run Load, which does nothing until PartyMixID is set, so the id has to be assigned before
 * the model is created or retried; otherwise the status stays as it was. A successful reply sets
 * PartyMix, then ItemList, then the Done status, and a failed reply goes to the base class's error
 * status.
 */
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using Communication.Galaxie.Model;
using Communication.Galaxie.Request.Parameters;
using SyviRen.Core.Model.CellModel;
using Cyrodor.UI.Core.API.List.Model;
using Cyrodor.UI.Core.API.Threading;
using Cyrodor.UI.Core.API.Utils;

namespace SyviRen.Core.Model
{
    /// <summary>
    /// A party mix and its songs, loaded by the mix's id when the screen opens.
    /// </summary>
    public class PartyMixModel : ListModel<ICellModel>
    {
        private readonly IRequestDefaultValues defaultValues;
        private readonly IFavoriteManager favoriteManager;
        private readonly IRemoteQuery remoteQuery;
        private KaraokePartyMix partyMix;

        public PartyMixModel(IUIThreadQueue uiThread, IRemoteQuery remoteQuery, IFavoriteManager favoriteManager,
            IRequestDefaultValues defaultValues) : base(uiThread)
        {
            this.remoteQuery = InstanceHolder.Hold(remoteQuery);
            this.favoriteManager = InstanceHolder.Hold(favoriteManager);
            this.defaultValues = InstanceHolder.Hold(defaultValues);
        }

        public KaraokePartyMix PartyMix
        {
            get => partyMix;
            private set
            {
                partyMix = value;
                NotifyPropertyChanged(nameof(PartyMix));
            }
        }

        public string PartyMixID { get; set; }

        /// <summary>
        /// Gives an empty list when no mix is loaded or the mix has no song list, so building cells
        /// from it never meets null.
        /// </summary>
        public List<KaraokeSong> Songs => PartyMix?.SongList ?? new List<KaraokeSong>();

        public override void OnCreate()
        {
            base.OnCreate();
            Load();
        }

        public override void Retry()
        {
            Load();
        }

        private void Load()
        {
            if (string.IsNullOrEmpty(PartyMixID))
            {
                return;
            }

            Status = LoadingStatus.Loading;
            // The id goes as a one-item list, and only the first mix of the reply is used below.
            var promise = remoteQuery.KaraokeGetPartyMixesByIds(new List<string> { PartyMixID },
                defaultValues.DefaultKaraokeSongOption, defaultValues.DefaultKaraokeSongOption);
            promise.OnThen += list =>
            {
                // FirstOrDefault leaves PartyMix null when the reply holds no mix, which gives no
                // cells and still ends in Done.
                PartyMix = list.KaraokePartyMixes.FirstOrDefault();
                // Each song becomes a cell of the Song kind holding that song and the favorite
                // manager; a later load sets a new immutable list instead of changing this one.
                ItemList = Songs.Select(song => (ICellModel)new KaraokeSongCellModel(favoriteManager) { ItemType = ItemType.Song, KaraokeSong = song })
                    .ToImmutableList();
                Status = LoadingStatus.Done;
            };
            promise.OnOtherwise += SetErrorStatus;
        }
    }
}

/*
 * Lists karaoke songs for one artist when ArtistID is set, and otherwise lists songs filtered by
 * genre, language and era. In the filtered case OnCreate also fetches list info and publishes it
 * through SKListItem. OnCreate and CreateRequestPromise read ArtistID and the filters when they
 * run, so set those values first.
 */
using SyviRen.Communication.API;
using SyviRen.Core.API;
using Cyrodor.UI.Core.API.Threading;

namespace SyviRen.UI.Core.API.Model
{
    public class BrowseSongModel : PaginatedSongListModel
    {
        private ISKListItem skListItem;

        public BrowseSongModel(IUIThreadQueue uiThread, IRemoteQuery remoteQuery, IAlertMessage alertMessage, IAccount account) : base(uiThread, remoteQuery, alertMessage, account)
        {
        }

        #region Access

        public string ArtistID { get; set; }

        public string EraFilter { get; set; }

        public string GenreFilter { get; set; }

        public string LanguageFilter{ get; set; }

        /// <summary>
        /// Notifies only when the reference changes, so assigning the same item raises no event.
        /// </summary>
        public ISKListItem SKListItem{ get{ return skListItem; } internal set{ if (skListItem != value){ skListItem = value; NotifyPropertyChanged(nameof(SKListItem));} }}

        #endregion Access

        #region Read

        public override void OnCreate()
        {
            base.OnCreate();
            if (string.IsNullOrEmpty(ArtistID))
            {
                // The second argument is always null here. The filter order is genre, null,
                // language, era, unlike KaraokeGetList's genre, language, era.
                RemoteQuery.KaraokeGetFilteredListInfoById(GenreFilter, null, LanguageFilter, EraFilter).OnThen += info =>
                {
                    SKListItem = info;
                };
            }
        }

        #endregion Read

        #region Internal

        protected override Cyrodor.UI.Core.API.Utils.Promise<SyviRen.Core.API.Model.PaginatedListCore, Communication.API.Model.Error> CreateRequestPromise()
        {
            if (!string.IsNullOrEmpty(ArtistID))
            {
                return RemoteQuery.GetArtistKaraokeSongs(ArtistID);
            }

            return RemoteQuery.KaraokeGetList(GenreFilter, LanguageFilter, EraFilter);
        }

        #endregion Internal
    }
}

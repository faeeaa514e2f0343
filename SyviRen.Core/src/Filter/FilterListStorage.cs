/*
 * Fetches the karaoke filter list once through the remote query and caches it in FilterList.
 * Before handing it back, it prepends an "all" entry with a null key to each of the era, genre and
 * language lists. Load bridges the promise callbacks to a Task through a TaskCompletionSource, and
 * later calls return the cached list at once. Dispose releases what the instance holder holds,
 * including the remote query.
 */
using System;
using System.Threading.Tasks;
using Communication.Exceptions;
using Communication.Galaxie.Model;
using com.cyrodor.galaxie.api.proto;
using Cyrodor.UI.Core.API.Service;
using Strings = SyviRen.Core.Resources.Strings;

namespace SyviRen.Core.Filter
{
    public class FilterListStorage : IDisposable 
    {
        readonly InstanceHolder instanceHolder = new InstanceHolder();
        readonly IRemoteQuery remoteQuery;

        public FilterListStorage(IRemoteQuery remoteQuery)
        {
            this.remoteQuery = instanceHolder.Hold(remoteQuery);
        }

        public KaraokeFilterList FilterList { get; private set; }

        public void Dispose()
        {
            instanceHolder.Dispose();
        }

        public Task<KaraokeFilterList> Load()
        {
            // Only a completed load sets FilterList, so a Load issued while an earlier one is
            // still pending starts another remote request.
            if (FilterList != null)
            {
                return Task.FromResult(FilterList);
            }

            var tcs = new TaskCompletionSource<KaraokeFilterList>();

            var promise = remoteQuery.KaraokeGetFilterList();
            promise.OnThen += OnKaraokeGetFilterListSuccess;
            // A failed request faults the returned task with a GalaxieRequestException wrapping
            // the error, and FilterList stays null, so the next Load asks again.
            promise.OnOtherwise += error  =>
            {
                tcs.TrySetException(new GalaxieRequestException(error));
            };

            return tcs.Task;
            
            void OnKaraokeGetFilterListSuccess(KaraokeFilterList filterList)
            {
                FilterList = filterList;

                // The null code or id marks the "all" choice, and index 0 puts it first in each
                // list. The cached object itself is changed, so the entries are added once per
                // fetched list.
                FilterList.EraList.Insert(0, new GKaraokeEra
                {
                    code = null,
                    label = Strings.FilterAll
                });
                FilterList.GenreList.Insert(0, new GKaraokeGenre
                {
                    id = null,
                    label = Strings.FilterAll
                });
                FilterList.LanguageList.Insert(0, new GKaraokeLanguage
                {
                    code = null,
                    label = Strings.FilterAll
                });
                
                tcs.TrySetResult(filterList);
            }
        }
    }
}

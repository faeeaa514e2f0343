/*
 * Fetches the karaoke filter list once through the remote query and caches it for later callers.
 * It wraps the callback-based promise in a Task: a success stores the list and prepends an "All"
 * entry to the era, genre and language lists, and a failure faults the task. FilterSelector reads
 * FilterList directly and calls Load only when that is still null.
 */
using System;
using System.Threading.Tasks;
using com.cyrodor.galaxie.api.proto;
using Communication.Galaxie.Model;
using SyviRen.Core.API;
using SyviRen.UI.Core.Resources;
using Cyrodor.UI.Core.API.Service;
using Cyrodor.UI.Core.API.Utils;

namespace SyviRen.UI.Core.API
{
    public class FilterListStorage : IDisposable
    {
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
            // Once a load has succeeded, the cached list is returned without a new request; until
            // then every call starts a request.
            if (FilterList != null)
            {
                return Task.FromResult(FilterList);
            }

            var tcs = new TaskCompletionSource<KaraokeFilterList>();

            Promise<KaraokeFilterList, Error> promise = remoteQuery.KaraokeGetFilterList();

            promise.OnThen += (KaraokeFilterList filterList) =>
            {
                FilterList = filterList;
                // The "All" entries use a null code or id, so a pop-up whose current selection is
                // null marks "All" as selected.
                FilterList.EraList.Insert(0, new GKaraokeEra {code = null, label = Strings.FilterAll});
                FilterList.GenreList.Insert(0, new GKaraokeGenre {id = null, label = Strings.FilterAll});
                FilterList.LanguageList.Insert(0, new GKaraokeLanguage {code = null, label = Strings.FilterAll});
                tcs.TrySetResult(filterList);
            };
            
            promise.OnOtherwise += error =>
            {
                // Failures surface as a faulted task, which the awaiting caller sees as an
                // exception.
                tcs.TrySetException(new Communication.Exceptions.GalaxieRequestException(error));
            };

            return tcs.Task;
        }

        private readonly IRemoteQuery remoteQuery;
        private readonly InstanceHolder instanceHolder = new InstanceHolder();
    }
}

/*
 * Turns remote paginated results into a list of cell models. Load cancels any pending requests,
 * issues the first-page promise from CreateRequestPromise, and routes its result into
 * PaginatedList. The PaginatedList setter refreshes HasNextPage and merges the response items into
 * ItemList through UpdateList. GetNextPage requests further pages through RemoteQuery, one at a
 * time, and feeds them down the same success path. A failed first request clears the list and sets
 * the error status. Resume and Retry both go back through Load.
 */
using System.Collections;
using System.Collections.Generic;
using System.Collections.Immutable;
using Communication.Galaxie.Model;
using Cyrodor.UI.Core.API.Logging;
using Cyrodor.UI.Core.API.Threading;
using Cyrodor.UI.Core.API.Utils;
using Cyrodor.UI.Core.API.List.Model;
using Cyrodor.UI.Core.API.ViewModel;

using System;

namespace SyviRen.Core.Model
{
    /**
     * A base abstraction for a model built from a paginated list
     *
     * T refers to the cell model type.
     * 
     * You can control which fraction of the response's PaginatedList will be used, by overriding GetResponseList.
     */
    // T is the cell model type
    public abstract partial class PaginatedListModel<T> : ListModel<T>, IPaginatedModel<T>, IListable<T> where T : IListItemData
    {
        /// <summary>
        /// True while a next-page request is in flight, which blocks overlapping requests. Load
        /// resets it because it cancels that request.
        /// </summary>
        private bool busy = false;
        private bool hasNextPage;

        protected IRemoteQuery RemoteQuery { get; }
        private int previousListPage;
        private PaginatedListCore paginatedList;
        protected PaginatedListCore PaginatedList
        {
            get
            {
                return this.paginatedList;
            }
            set
            {
                if (this.paginatedList == value)
                    return;
                this.paginatedList = value;
                // A null list yields false, so clearing PaginatedList also disables further page
                // requests.
                this.HasNextPage = value?.HasNext == true;
                // A null list reaches UpdateList as an empty response.
                UpdateList(value?.Items);
            }
        }
        private Promise<PaginatedListCore, Error> promise = null;
        private Promise<PaginatedListCore, Error> nextPagePromise = null;
        /// <summary>
        /// Each read wraps GetNextPageAction in a new delegate instance.
        /// </summary>
        public Action GetNextPage => new Action(GetNextPageAction);
        public bool HasNextPage
        {
            get => hasNextPage;
            set
            {
                if (value == hasNextPage)
                    return;
                this.hasNextPage = value;
                NotifyPropertyChanged(nameof(HasNextPage));
            }
        }

        /**
         * Set if you want to reload the whole paginated list when OnResume is called, even if there's already an initialized paginated list
         */
        protected virtual bool AlwaysLoadOnResume { get; } = false;

        protected virtual bool ReleasePaginatedList { get; } = true;

        protected PaginatedListModel(IUIThreadQueue uiThread, IRemoteQuery remoteQuery) : base(uiThread)
        {
            this.RemoteQuery = InstanceHolder.Hold(remoteQuery);
        }

        // Called by Promise once it failed
        protected virtual void OnPromiseError(Error error)
        {
            {

                if (IsDisposed)
                {
                    return;
                }

                PaginatedList = null;

                SetErrorStatus(error);
            }
        }

        protected void Load()
        {
            if (IsDisposed)
            {
                return;
            }
            // Both outstanding requests are cancelled so a stale page cannot overwrite the fresh
            // load.
            promise?.Cancel();
            nextPagePromise?.Cancel();
            busy = false;

            promise = CreateRequestPromise();
            if (promise != null)
            {
                // Clears the current list before the new request resolves. Through the setter this
                // also sets HasNextPage to false.
                PaginatedList = null;

                promise.OnThen += OnPromiseSuccess;
                promise.OnOtherwise += OnPromiseError;

                // Status becomes Loading only while the promise is still unresolved.
                if (!promise.IsResolved())
                    Status = LoadingStatus.Loading;
            }
        }

        protected void OnPromiseSuccess(PaginatedListCore responseList)
        {
            if (IsDisposed)
            {
                return;
            }

            PaginatedList = responseList;
        }

        /**
         * A function that creates cell model objects.
         */
        protected abstract IListItemData CreateCellModel(object responseItem);

        /**
         * A predicate that checks if the data of a cell model equals the response data.
         */
        protected abstract bool CellModelDataIsTheSameAsData(object data, IListItemData cellModel, bool keepIfNotSameCellModelType);

        protected virtual void PostProcessItemList(ref List<T> tempList)
        {
        }

        // UpdateList updates the current list with data coming from a response
        protected void UpdateList(IImmutableList<PaginatedListItem> responsePaginatedList)
        {
            // The current cell models are the starting point, so cells already in place can be
            // kept when their data is unchanged.
            IImmutableList<T> cellModelList = ItemList;

            // get the old cell models
            var tempList = cellModelList != null ? new List<T>(cellModelList) : new List<T>();
            IList<object> responseList = null;

            if (responsePaginatedList != null)
            {
                // The IList from GetResponseList is cast to IEnumerable<object> and copied.
                responseList = new List<object>((IEnumerable<object>)GetResponseList(responsePaginatedList));
            }

            responseList = responseList ?? new List<object>();

            IEnumerable<object> iterableRes = responseList;

            // When AdjustTempList returns true, or ItemList has never been set, the post-processed
            // list is published; otherwise only Status is set to Done.
            if (AdjustTempList(iterableRes, ref tempList) || ItemList == null)
            {
                PostProcessItemList(ref tempList);
                ItemList = tempList.ToImmutableList();
            }
            else
            {
                Status = LoadingStatus.Done;
            }
        }

        private void GetNextPageAction()
        {
            if (!busy)
            {
                if (HasNextPage)
                {
                    busy = true;
                    // Passes the current PaginatedList so the query can continue from it. The
                    // response replaces PaginatedList through OnPromiseSuccess.
                    var promise = this.RemoteQuery.GetNextPage(PaginatedList);
                    nextPagePromise = promise;
                    promise.OnThen += OnPromiseSuccess;
                    // The OnAlways handler clears busy once the request settles; no OnOtherwise
                    // handler is attached here.
                    promise.OnAlways += () => busy = false;
                }
            }
        }

        protected abstract Promise<PaginatedListCore, Error> CreateRequestPromise();

        protected abstract IList GetResponseList(IImmutableList<PaginatedListItem> responsePaginatedList);

        public override void ResumeTransitionComplete()
        {
            base.ResumeTransitionComplete();
            // Loads on the first resume, when no promise exists yet, and on every resume when
            // AlwaysLoadOnResume is true.
            if (AlwaysLoadOnResume || promise == null)
                Load();
        }

        public override void Retry()
        {
            base.Retry();
            // Retry re-issues the first-page request, discarding any partly loaded pages.
            Load();
        }
    }
}

using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using Communication.Galaxie.Model;
using SyviRen.Core.API;
using SyviRen.Core.API.Model;
using SyviRen.UI.Core.API;
using SyviRen.UI.Core.API.Model;
using Cyrodor.UI.Core.API.ViewModel;
using Cyrodor.UI.Core.API.Logging;
using Cyrodor.UI.Core.API.Threading;
using Cyrodor.UI.Core.API.List.Model;
using Cyrodor.UI.Core.API.Utils;


namespace SyviRen.UI.Core.Implementation.Model
{
    /// <summary>
    /// Provides a quick implementation to synchronize a get next page request to the BL to refresh a logical ListModel PaginatedList
    /// the GetNextPage returns the last availabe serie of items stored in the BL.
    /// </summary>
    public abstract partial class PaginatedListModel<T> : ListModel<T>, IPaginatedModel<T> where T : IListItemData
    {
        private bool busy;
        private bool hasNextPage;
        private PaginatedListCore paginatedList;
        private int previousListPage;

        private Promise<PaginatedListCore, Error> promise;
        private Promise<PaginatedListCore, Error> nextPagePromise;

        protected abstract bool CellModelDataIsTheSameAsData(object data, IListItemData cellModel, bool keepIfNotSameCellModelType);
        protected abstract IListItemData CreateCellModel(object responseItem);
        protected abstract Promise<PaginatedListCore, Error> CreateRequestPromise();
        protected abstract System.Collections.IList GetResponseList(IImmutableList<PaginatedListItem> responsePaginatedList);

        protected virtual bool AlwaysLoadOnResume { get; } = false;
        protected virtual bool ReleasePaginatedList { get; } = true;

        protected PaginatedListModel(IUIThreadQueue uiThread, IRemoteQuery remoteQuery) : base(uiThread)
        {
            RemoteQuery = InstanceHolder.Hold(remoteQuery);
        }

        /// <summary>
        /// used To Get the Next Page of items CurrentPage + 1, based on this current PaginatedList
        /// </summary>
        public Action GetNextPage => GetNextPageAction;

        protected IRemoteQuery RemoteQuery { get; }

        protected PaginatedListCore PaginatedList
        {
            get => paginatedList;
            set
            {
                // Reference inequality guards the update: assigning the same instance again
                // neither recomputes HasNextPage nor rebuilds the item list.
                if (paginatedList != value)
                {
                    paginatedList = value;
                    // A null list counts as having no next page, so clearing the list also stops
                    // GetNextPage from issuing requests.
                    HasNextPage = value != null && value.HasNext;
                    UpdateList(value?.Items);
                }
            }
        }

        /// <summary>
        /// A PaginateList exists if HasNextPage is true, you can request a new PaginateList using
        /// getNextPage to update the PaginateList on this PaginateListModel or not
        /// </summary>
        public bool HasNextPage
        {
            get => hasNextPage;
            set
            {
                if (value != hasNextPage)
                {
                    hasNextPage = value;
                    NotifyPropertyChanged(nameof(HasNextPage));
                }
            }
        }

        public override void ResumeTransitionComplete()
        {
            base.ResumeTransitionComplete();
            // Loads on the first resume, when no promise has been created yet; later resumes
            // reload only when AlwaysLoadOnResume is overridden to true.
            if (AlwaysLoadOnResume || promise == null)
            {
                Load();
            }
        }

        public override void Retry()
        {
            base.Retry();
            Load();
        }

        /// <summary>
        /// Skipped after disposal so a late failure does not touch a disposed model.
        /// </summary>
        protected virtual void OnPromiseError(Error error)
        {
            if (IsDisposed)
            {
                return;
            }

            PaginatedList = null;
            SetErrorStatus(error);
        }

        protected virtual void PostProcessItemList(ref List<T> tempList)
        {
        }

        protected void Load()
        {
            if (IsDisposed)
            {
                return;
            }

            // The previous requests are cancelled before a new one replaces them.
            promise?.Cancel();
            nextPagePromise?.Cancel();
            busy = false;
            promise = CreateRequestPromise();

            if (promise != null)
            {
                // The list is cleared before subscribing, so a response to this request always
                // arrives to an empty list and never appends to stale items.
                PaginatedList = null;
                promise.OnThen += OnPromiseSuccess;
                promise.OnOtherwise += OnPromiseError;
                // A promise that is already resolved does not switch the status to Loading.
                if (!promise.IsResolved())
                {
                    Status = LoadingStatus.Loading;
                }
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

        protected void UpdateList(IImmutableList<PaginatedListItem> responsePaginatedList)
        {
            var items = ItemList;
            var tempList = items != null ? new List<T>(items) : new List<T>();
            IList<object> currentItemList = null;
            if (responsePaginatedList != null)
            {
                // Copies the response into a fresh list; a null response is treated as empty.
                currentItemList = new List<object>((IEnumerable<object>)GetResponseList(responsePaginatedList));
            }

            currentItemList = currentItemList ?? new List<object>();

            // The list is republished when AdjustTempList reports a change, or on the first
            // response while ItemList is still null, so even an empty first page publishes an
            // empty list; otherwise only the status moves to Done.
            if (AdjustTempList(currentItemList, ref tempList) || ItemList == null)
            {
                PostProcessItemList(ref tempList);
                ItemList = tempList.ToImmutableList();
            }
            else
            {
                Status = LoadingStatus.Done;
            }
        }

        /// <summary>
        /// Only one next-page request runs at a time: busy stays set until the request completes,
        /// succeeds or fails, or a reload cancels it.
        /// </summary>
        private void GetNextPageAction()
        {
            if (busy)
            {
                return;
            }

            // With no next page, busy stays clear, so a later call after a reload still pages.
            if (HasNextPage)
            {
                busy = true;
                var promise = RemoteQuery.GetNextPage(PaginatedList);
                nextPagePromise = promise;
                promise.OnThen += OnPromiseSuccess;
                // Only success is subscribed for the next page, so a failed next-page request
                // leaves the current list and status unchanged.
                promise.OnAlways += () => { busy = false; };
            }
        }
    }
}

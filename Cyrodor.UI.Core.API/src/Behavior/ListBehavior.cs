using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using Cyrodor.UI.Core.API.List;
using Cyrodor.UI.Core.API.List.Model;
using Cyrodor.UI.Core.API.UIElement;
using Cyrodor.UI.Core.API.Utils;
using Cyrodor.UI.Core.API.ViewModel;

namespace Cyrodor.UI.Core.API.Behavior
{
    /// <summary>
    /// List behaviour.
    /// </summary>
    public class ListBehavior : IListBehavior
    {
        #region Properties

        /// <summary>
        /// Gets the list element.
        /// </summary>
        /// <value>The list element.</value>
        public IListElement ListElement { get; private set; }

        /// <inheritdoc />
        public bool EnablePaging
        {
            get
            {
                // Reading or setting this throws after Dispose, because the adapter is set to
                // null.
                return adapter.PagingEnabled;
            }

            set
            {
                adapter.PagingEnabled = value;
            }
        }

        #endregion

        #region Delegate

        /// <summary>
        /// Gets or sets the update list delegate.
        /// </summary>
        /// <value>The update list action.</value>
        public Action<IImmutableList<ICellModel>, IImmutableList<ICellModel>> UpdateListAction { get; set; }

    #endregion

        #region Fields

        private IListAdapter adapter;
        private int currentVisiblePosition;

        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the
        /// <see cref="T:Cyrodor.UI.Core.API.Behavior.ListBehavior"/> class.
        /// </summary>
        /// <param name="aListElement">A list element.</param>
        /// <param name="anAdapter">A list adapter.</param>
        public ListBehavior(IListElement aListElement, IListAdapter anAdapter)
        {
            ListElement = aListElement;
            adapter = anAdapter;
            // The element is given the adapter at once, so the element must not be null.
            ListElement.SetAdapter(adapter);
        }

        #endregion

        #region Dispose

        /// <summary>
        /// Releases all resource used by this
        /// <see cref="T:Cyrodor.UI.Core.API.Behavior.ListBehavior"/> object.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        #endregion

        #region IBehaviour

        /// <inheritdoc />
        public void OnCreate()
        {
        }

        /// <inheritdoc />
        public void Pause()
        {
            // Keeps the scroll position so Resume can restore it. Position 0 is the same as not
            // scrolled and is not restored.
            currentVisiblePosition = ListElement?.FirstVisiblePosition ?? 0;
        }

        /// <inheritdoc />
        public void PauseTransitionComplete()
        {
        }

        /// <inheritdoc />
        public void Resume()
        {
            if (currentVisiblePosition > 0 && ListElement != null)
            {
                ListElement.FirstVisiblePosition = currentVisiblePosition;
            }
        }

        /// <inheritdoc />
        public void ResumeTransitionComplete()
        {
        }

        #endregion

        #region General methods

        /// <summary>
        ///     Releases all resource used by this <see cref="T:Cyrodor.UI.Core.API.Behavior.ListBehavior" /> object.
        /// </summary>
        /// <param name="disposing">If set to <c>true</c> disposing.</param>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposing)
            {
                return;
            }

            UpdateListAction = null;
            adapter = null;
            ListElement = null;
        }

        #endregion

        #region Bindings

        /// <inheritdoc />
        public void DoBinding(Binding bindingView)
        {
            bindingView.Bind<IListable<ICellModel>, IImmutableList<ICellModel>>(m => m.ItemList, UpdateList);

            // Paging bindings are made only if paging is on when binding happens. Turning it on
            // afterwards does not bind them.
            if (EnablePaging)
            {
                bindingView.Bind<IPaginatedModel<ICellModel>, bool?>(m => m.HasNextPage, UpdateHasNextPage);
                bindingView.Bind<IPaginatedModel<ICellModel>, Action>(m => m.GetNextPage, SetGetNextPage);
            }
        }

        /// <summary>
        /// Updates the list.
        /// </summary>
        /// <param name="old">Old.</param>
        /// <param name="value">Value.</param>
        protected virtual void UpdateList(IImmutableList<ICellModel> old, IImmutableList<ICellModel> value)
        {
            ListElement?.UpdateData(value);
            UpdateListAction?.Invoke(old, value);
            // New data makes the saved scroll position meaningless, so the next Resume does not
            // restore it.
            currentVisiblePosition = 0;
        }

        private void SetGetNextPage(Action old, Action value)
        {
            adapter.GetNextPage = value;
        }

        private void UpdateHasNextPage(bool? old, bool? hasNextPage)
        {
            // A null value leaves the adapter's current HasNextPage as it is.
            if (hasNextPage.HasValue)
            {
                adapter.HasNextPage = hasNextPage.Value;
                ListElement?.Invalidate();
            }
        }

        #endregion
    }
}

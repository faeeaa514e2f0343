using Cyrodor.UI.Core.API.ViewModel;
using System.Collections.Immutable;
using Cyrodor.UI.Core.API.Threading;
using Cyrodor.UI.Core.API.UIElement;
using Cyrodor.UI.Core.API.UIElement.Container;

namespace SyviRen.UI.Core.Implementation.Model
{
    /// <summary>
    /// Model that handles a list displayed in the UI.
    /// </summary>
    /// <typeparam name="TType">Data type of the list's items.</typeparam>
    public abstract class ListModel<TType> : RetryModel, IListable<TType>
    {
        /// <summary>
        /// Field for <see cref="ItemList"/> property.
        /// </summary>
        private IImmutableList<TType> items;

        /// <summary>
        /// Gets or sets the item list.
        /// </summary>
        /// <value>The item list.</value>
        public virtual IImmutableList<TType> ItemList
        {
            get
            {
                return this.items;
            }

            protected set
            {
                // The old list is captured before the swap so adapters can release it after they
                // have seen the new one.
                var tmpList = this.items;

                this.items = value;
                this.NotifyPropertyChanged(nameof(this.ItemList));

                // Clearing is posted to the UI thread, where list bindings live, and so runs after
                // this setter returns.
                this.UIThread.Post(() => this.ClearListBinding(tmpList));

                // Any assignment, including null or an empty list, marks loading as done.
                this.Status = LoadingStatus.Done;
            }
        }

        /// <summary>
        /// Called when the model is created.
        /// </summary>
        public override void OnCreate()
        {
            base.OnCreate();
            // A new list model reports Loading until its first ItemList assignment.
            this.Status = LoadingStatus.Loading;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ListModel{TType}"/> class.
        /// </summary>
        /// <param name="uiThread">The ui thread queue.</param>
        protected ListModel(IUIThreadQueue uiThread)
            : base(uiThread)
        {
        }

        /// <summary>
        /// Clears the list binding. Should be implemented by all lists (adapters) binded to the model.
        /// </summary>
        /// <param name="oldList">The old list.</param>
        protected virtual void ClearListBinding(IImmutableList<TType> oldList)
        {
        }
    }
}

/*
 * Base for the adapters that feed items to a collection view. By default every item uses a single
 * view type (0), and an item's id is its position. Subclasses supply the count, the layout per
 * view type, view creation and the binding of a view to a position, and can override Dispose(bool)
 * to free their own resources.
 */
using System;
using Cyrodor.UI.Core.API.Property.Interface;
using Cyrodor.UI.Core.API.UIElement;

namespace Cyrodor.UI.Core.API.Component
{
    public abstract class BaseCollectionDelegate : ICollectionDelegate
    {
        protected BaseCollectionDelegate()
        {
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        public abstract int Count { get; }

        public virtual int ItemViewTypeCount { get; } = 1;

        public abstract CollectionItemLayoutParams GetItemLayoutParams(int itemViewType);

        /// <summary>
        /// Default id equals position, so ids change whenever items move.
        /// </summary>
        public virtual int GetItemId(int position)
        {
            return position;
        }

        public virtual int GetItemViewType(int position)
        {
            return 0;
        }

        public abstract IUIElement GetView(int itemViewType);

        public abstract void UpdateView(IUIElement view, int itemViewType, int position);

        /// <summary>
        /// Called with true from Dispose; the base version releases nothing.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
        }
    }
}

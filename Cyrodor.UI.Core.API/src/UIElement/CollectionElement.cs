/*
 * Wraps a platform collection view as an element. The constructor asks the property implementor
 * factory for a collection implementor bound to this element, and every property and method after
 * that reads or writes through it. The element keeps no collection state of its own, so the
 * delegate, spacing, snapping and scroll settings live only in the implementor. Disposing drops
 * the implementor before the base element is torn down.
 */
using System;
using Cyrodor.UI.Core.API.Component;
using Cyrodor.UI.Core.API.Factory;
using Cyrodor.UI.Core.API.Property.Interface;
using Cyrodor.UI.Core.API.Property.Interface.Implementor;
using Cyrodor.UI.Core.API.Structure;
using Cyrodor.UI.Core.API.Style.Interface.Implementor;
using Cyrodor.UI.Core.API.UIElement.Container;

namespace Cyrodor.UI.Core.API.UIElement
{
    /// <summary>
    /// A scrolling list or row of cells made by its collection delegate.
    /// </summary>
    public class CollectionElement : UIElement, ICollectionElement
    {
        private ICollectionPropertyImp collectionImp;

        /// <summary>
        /// Passes the general element style implementor type, so the collection gets no style
        /// implementor of its own and its look comes only from the Style handed to the base.
        /// </summary>
        public CollectionElement() : base(typeof(IUIElementStyleImplementor), Style)
        {
            // Runs after the base constructor, so the element handed to the factory has already
            // been built by the UIElement constructor.
            collectionImp = PropertyImplementorFactory.Instance.MakeProperty<ICollectionPropertyImp>(this);
        }

        public ICollectionDelegate CollectionDelegate
        {
            get => collectionImp.CollectionDelegate;
            set => collectionImp.CollectionDelegate = value;
        }

        public CollectionType CollectionType
        {
            get => collectionImp.CollectionType;
            set => collectionImp.CollectionType = value;
        }

        /// <summary>
        /// Read-only value reported by the implementor at the time of the call; to move the list,
        /// use ScrollToPosition.
        /// </summary>
        public Point CurrentScrollPosition => collectionImp.CurrentScrollPosition;

        public bool HasStableIds
        {
            get => collectionImp.HasStableIds;
            set => collectionImp.HasStableIds = value;
        }

        public int InitialPosition
        {
            get => collectionImp.InitialPosition;
            set => collectionImp.InitialPosition = value;
        }

        public int InitialPrefetchItemCount
        {
            get => collectionImp.InitialPrefetchItemCount;
            set => collectionImp.InitialPrefetchItemCount = value;
        }

        public int MinimumInteritemSpacing
        {
            get => collectionImp.MinimumInteritemSpacing;
            set => collectionImp.MinimumInteritemSpacing = value;
        }

        public int MinimumLineSpacing
        {
            get => collectionImp.MinimumLineSpacing;
            set => collectionImp.MinimumLineSpacing = value;
        }

        public Action OnScrolled
        {
            get => collectionImp.OnScrolled;
            set => collectionImp.OnScrolled = value;
        }

        public Action<int> OnSnap
        {
            get => collectionImp.OnSnap;
            set => collectionImp.OnSnap = value;
        }

        public ScrollDecelerationRate ScrollDecelerationRate
        {
            get => collectionImp.ScrollDecelerationRate;
            set => collectionImp.ScrollDecelerationRate = value;
        }

        public bool ScrollEnabled
        {
            get => collectionImp.ScrollEnabled;
            set => collectionImp.ScrollEnabled = value;
        }

        public SnappingMode SnappingMode
        {
            get => collectionImp.SnappingMode;
            set => collectionImp.SnappingMode = value;
        }

        public void Reload() => collectionImp.Reload();

        public void ReloadItem(int position) => collectionImp.ReloadItem(position);

        /// <summary>
        /// Covers itemCount items starting at positionStart; for example, 3 and 2 reload positions
        /// 3 and 4.
        /// </summary>
        public void ReloadItemRange(int positionStart, int itemCount) => collectionImp.ReloadItemRange(positionStart, itemCount);

        public void ScrollToPosition(int position, bool smoothScroll) => collectionImp.ScrollToPosition(position, smoothScroll);

        public void SetItemViewCacheSize(int size) => collectionImp.SetItemViewCacheSize(size);

        public void ShareViewPool(ICollectionElementViewPool sharedViewPool) => collectionImp.ShareViewPool(sharedViewPool);

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The field is nulled after disposing, so a second Dispose skips this step, but
                // any property or method used afterwards throws NullReferenceException.
                collectionImp?.Dispose();
                collectionImp = null;
            }
            base.Dispose(disposing);
        }
    }
}

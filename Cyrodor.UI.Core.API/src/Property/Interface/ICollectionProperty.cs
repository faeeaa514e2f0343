/*
 * A collection view is configured here and filled through an ICollectionDelegate. The property
 * sets the layout type, spacing, snapping, scrolling, prefetch count, initial position and view
 * cache, and reloads everything, one item or a range.
 */
using System;
using Cyrodor.UI.Core.API.Component;
using Cyrodor.UI.Core.API.Structure;
using Cyrodor.UI.Core.API.UIElement;

namespace Cyrodor.UI.Core.API.Property.Interface
{
    /// <summary>
    /// Three layouts: vertical list, horizontal list and grid.
    /// </summary>
    public enum CollectionType
    {
        ListVertical,
        ListHorizontal,
        Grid,
    }

    /// <summary>
    /// The delegate answers the item count, the number of view types, and each position's view type
    /// and id. It also gives layout params per view type, creates views per type and updates a view
    /// for a position.
    /// </summary>
    public interface ICollectionDelegate : IDisposable
    {
        int Count { get; }
        int ItemViewTypeCount { get; }

        int GetItemId(int position);
        CollectionItemLayoutParams GetItemLayoutParams(int itemViewType);
        int GetItemViewType(int position);
        /// <summary>
        /// GetView takes only a view type, not a position, so the position reaches a view only
        /// through UpdateView.
        /// </summary>
        IUIElement GetView(int itemViewType);
        void UpdateView(IUIElement view, int itemViewType, int position);
    }

    public interface ICollectionProperty
    {
        ICollectionDelegate CollectionDelegate { get; set; }
        CollectionType CollectionType { get; set; }
        bool HasStableIds { get; set; }
        int InitialPosition { get; set; }
        int InitialPrefetchItemCount { get; set; }
        int MinimumInteritemSpacing { get; set; }
        int MinimumLineSpacing { get; set; }
        Action OnScrolled { get; set; }
        Action<int> OnSnap { get; set; }
        Point CurrentScrollPosition { get; }
        UIElement.Container.ScrollDecelerationRate ScrollDecelerationRate { get; set; }
        bool ScrollEnabled { get; set; }
        SnappingMode SnappingMode { get; set; }

        void Reload();
        void ReloadItem(int position);
        /// <summary>
        /// A range is a start plus a count, so a start of 3 with a count of 2 covers positions 3
        /// and 4.
        /// </summary>
        void ReloadItemRange(int positionStart, int itemCount);
        void ScrollToPosition(int position, bool smoothScroll);
        void SetItemViewCacheSize(int size);
        /// <summary>
        /// Accepts a pool such as IViewPoolFactory creates, so more than one collection can use the
        /// same pool.
        /// </summary>
        void ShareViewPool(ICollectionElementViewPool sharedViewPool);
    }
}

/*
 * Adapts an Android RecyclerView to a cross-platform collection contract: a delegate supplies item
 * count, ids, view types and views, and a nested adapter turns them into view holders sized from
 * per-type layout parameters. A custom linear layout manager handles orientation, scroll locking
 * and a one-time jump to an initial position. A scroll listener reports every scroll and, once
 * scrolling stops, the first fully visible item as the snapped position. Layout manager setup
 * happens in OnElementSet, so the properties that forward to it only work after the element is
 * set.
 */
namespace Cyrodor.UI.Android.API.Property
{
    using Core.API.Structure;
    using System;
    using Utils;
    using global::Android.Content;
    using global::Android.Content.Res;
    using global::Android.OS;
    using global::Android.Views;
    using global::AndroidX.RecyclerView.Widget;
    using global::Cyrodor.UI.Android.API.Component;
    using global::Cyrodor.UI.Android.API.Views;
    using global::Cyrodor.UI.Core.API.Component;
    using global::Cyrodor.UI.Core.API.Property;
    using global::Cyrodor.UI.Core.API.Property.Interface;
    using global::Cyrodor.UI.Core.API.Property.Interface.Implementor;
    using global::Cyrodor.UI.Core.API.UIElement;
    using global::Cyrodor.UI.Core.API.UIElement.Container;

    public class CollectionPropertyImp :
        DisposablePropertyImp<RecyclerViewAccurateOffset>,
        ICollectionPropertyImp
    {
        /// <summary>
        /// Created with the instance, so the delegate, HasStableIds and Reload calls can reach it
        /// before any native view exists.
        /// </summary>
        private RecyclerViewAdapter adapter = new RecyclerViewAdapter();
        private CollectionScrollListener scrollListener = new CollectionScrollListener();

        private SnapHelper activeSnapHelper;
        private CollectionType collectionType;
        private CollectionLinearLayoutManager linearLayoutManager;
        private CollectionSmoothScroller linearSmoothScroller;

        private SnappingMode snappingMode;

        public Point CurrentScrollPosition
        {
            get
            {
                // The native offsets are in pixels and are passed through ConvertPixelsToDp so
                // callers get the same units used elsewhere for sizes.
                var horizontalOffset = AndroidUtils.ConvertPixelsToDp(this.NativeView.ComputeHorizontalScrollOffset());
                var verticalOffset = AndroidUtils.ConvertPixelsToDp(this.NativeView.ComputeVerticalScrollOffset());

                return new Point(horizontalOffset, verticalOffset);
            }
        }

        public ICollectionDelegate CollectionDelegate
        {
            get => this.adapter.RecyclerDelegate;
            set
            {
                // The adapter is set on the view again every time the delegate changes, which
                // makes the RecyclerView drop its views and rebind everything from the new
                // delegate.
                this.adapter.RecyclerDelegate = value;

                this.NativeView.SetAdapter(this.adapter);
            }
        }

        public CollectionType CollectionType
        {
            get => this.collectionType;
            set
            {
                // Needs linearLayoutManager from OnElementSet; both list cases reuse that one
                // manager and only flip its orientation before attaching it.
                this.collectionType = value;

                switch (this.collectionType)
                {
                    case CollectionType.ListHorizontal:
                        this.linearLayoutManager.Orientation = LinearLayoutManager.Horizontal;
                        this.NativeView.SetLayoutManager(this.linearLayoutManager);
                        break;

                    case CollectionType.ListVertical:
                        this.linearLayoutManager.Orientation = LinearLayoutManager.Vertical;
                        this.NativeView.SetLayoutManager(this.linearLayoutManager);
                        break;

                    case CollectionType.Grid:
                        throw new NotSupportedException();
                }
            }
        }

        public bool HasStableIds
        {
            // RecyclerView.Adapter refuses to change stable ids once it has observers, so set this
            // before CollectionDelegate attaches the adapter to the view.
            get => this.adapter.HasStableIds;
            set => this.adapter.HasStableIds = value;
        }

        public int InitialPosition
        {
            get => this.linearLayoutManager.InitialPosition;
            set => this.linearLayoutManager.InitialPosition = value;
        }

        public int InitialPrefetchItemCount
        {
            get => this.linearLayoutManager.InitialPrefetchItemCount;
            set => this.linearLayoutManager.InitialPrefetchItemCount = value;
        }

        public int MinimumInteritemSpacing { get; set; }

        public int MinimumLineSpacing { get; set; }

        public Action OnScrolled
        {
            get => this.scrollListener.ScrolledAction;
            set => this.scrollListener.ScrolledAction = value;
        }

        public Action<int> OnSnap
        {
            get => this.scrollListener.OnSnap;
            set => this.scrollListener.OnSnap = value;
        }

        public ScrollDecelerationRate ScrollDecelerationRate { get; set; }

        public bool ScrollEnabled
        {
            get => this.linearLayoutManager.CanScroll;
            set => this.linearLayoutManager.CanScroll = value;
        }

        public SnappingMode SnappingMode
        {
            get => this.snappingMode;
            set
            {
                // Skipping an unchanged mode avoids detaching and recreating an identical snap
                // helper, which would reset its fling handling mid-use.
                if (value == this.snappingMode)
                {
                    return;
                }

                this.snappingMode = value;

                switch (this.snappingMode)
                {
                    case SnappingMode.SnappingDisabled:
                        this.AttachSnapHelper(null);
                        break;

                    case SnappingMode.SnapToPosition:
                        this.AttachSnapHelper(new CollectionSnapHelper());
                        break;

                    case SnappingMode.SinglePage:
                        this.AttachSnapHelper(new PagerSnapHelper());
                        break;
                }
            }
        }

        public void Reload() => this.adapter.NotifyDataSetChanged();

        public void ReloadItem(int position) => this.adapter.NotifyItemChanged(position);

        public void ReloadItemRange(int positionStart, int itemCount) => this.adapter.NotifyItemRangeChanged(positionStart, itemCount);

        /// <summary>
        /// A smooth scroll animates through a new scroller each time; otherwise the target item is
        /// placed directly at the start edge with no animation.
        /// </summary>
        public void ScrollToPosition(int position, bool smoothScroll)
        {
            if (smoothScroll)
            {
                // A LinearSmoothScroller runs once, so the previous one is disposed and replaced
                // instead of being retargeted.
                this.linearSmoothScroller?.Dispose();

                this.linearSmoothScroller = new CollectionSmoothScroller(this.NativeView.Context)
                {
                    TargetPosition = position
                };

                this.linearLayoutManager.StartSmoothScroll(this.linearSmoothScroller);
            }
            else
            {
                this.linearLayoutManager.ScrollToPositionWithOffset(position, 0); // 0 for top
            }
        }

        public void SetItemViewCacheSize(int size)
        {
            this.NativeView.SetItemViewCacheSize(size);
        }

        public void ShareViewPool(ICollectionElementViewPool sharedViewPool)
        {
            // The pool is cast straight to RecycledViewPool, so only a pool created on the Android
            // side can be shared; any other implementation throws InvalidCastException.
            this.NativeView.SetRecycledViewPool((RecyclerView.RecycledViewPool)sharedViewPool);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The listener is detached before it is disposed, so the view never calls back
                // into a disposed Java peer.
                this.NativeView.RemoveOnScrollListener(this.scrollListener);

                this.adapter?.Dispose();
                this.adapter = null;

                this.linearSmoothScroller?.Dispose();
                this.linearSmoothScroller = null;

                this.activeSnapHelper?.Dispose();
                this.activeSnapHelper = null;
                this.scrollListener?.Dispose();
                this.scrollListener = null;
            }

            base.Dispose(disposing);
        }

        protected override void OnElementSet()
        {
            base.OnElementSet();

            this.linearLayoutManager = new CollectionLinearLayoutManager(this.NativeView.Context);

            // Item changes are not expected to change the list's own size, which lets RecyclerView
            // skip a full relayout when the adapter reports changes.
            this.NativeView.HasFixedSize = true;
            // Without clipping, items can draw into the view's padding while they scroll in and
            // out.
            this.NativeView.SetClipToPadding(false);
            this.NativeView.AddOnScrollListener(this.scrollListener);

            var itemAnimator = this.NativeView.GetItemAnimator() as SimpleItemAnimator;
            // Change animations are turned off so ReloadItem and ReloadItemRange rebind in place
            // without a cross-fade between old and new holders.
            itemAnimator.SupportsChangeAnimations = false;
        }

        private void AttachSnapHelper(SnapHelper newHelper)
        {
            // RecyclerView accepts only one fling listener, so the old helper is detached with
            // null before the new one is attached; with null as newHelper snapping simply stops.
            this.activeSnapHelper?.AttachToRecyclerView(null);
            this.activeSnapHelper = newHelper;
            this.activeSnapHelper?.AttachToRecyclerView(this.NativeView);
        }

        /// <summary>
        /// Scrolling along the current orientation can be switched off via CanScroll, and on the
        /// first layout that has enough items it jumps once to InitialPosition.
        /// </summary>
        private class CollectionLinearLayoutManager : LinearLayoutManager
        {
            private const int INITIAL_OFFSET = 0;

            private bool scrolledToInitialPosition = false;

            public bool CanScroll { get; set; } = true;

            public CollectionLinearLayoutManager(Context context) : base(context)
            {
            }

            public int InitialPosition { get; set; }

            public override bool CanScrollHorizontally()
            {
                return this.Orientation == LinearLayoutManager.Horizontal && this.CanScroll;
            }

            public override bool CanScrollVertically()
            {
                return this.Orientation == LinearLayoutManager.Vertical && this.CanScroll;
            }

            public override void OnLayoutChildren(RecyclerView.Recycler recycler, RecyclerView.State state)
            {
                // The jump waits for data: with InitialPosition 5 and 3 items nothing happens, and
                // the jump is applied on the first layout with 6 or more items, then never again.
                if (!this.scrolledToInitialPosition && state.ItemCount > this.InitialPosition)
                {
                    this.ScrollToPositionWithOffset(this.InitialPosition, INITIAL_OFFSET);
                    this.scrolledToInitialPosition = true;
                }

                // The base layout runs after the pending scroll request is set, so children are
                // laid out at the initial position in the same pass.
                base.OnLayoutChildren(recycler, state);
            }
        }

        private class CollectionScrollListener :
            RecyclerView.OnScrollListener
        {
            public Action<int> OnSnap { get; set; }

            public Action ScrolledAction { get; set; }

            public override void OnScrolled(RecyclerView recyclerView, int dx, int dy)
            {
                base.OnScrolled(recyclerView, dx, dy);

                this.ScrolledAction?.Invoke();
            }

            public override void OnScrollStateChanged(RecyclerView recyclerView, int newState)
            {
                base.OnScrollStateChanged(recyclerView, newState);

                // Only the idle state reports a snap, so OnSnap fires once per gesture after any
                // fling or snap animation has settled, not during dragging.
                if (newState == RecyclerView.ScrollStateIdle)
                {
                    var snappedPosition = this.GetSnappedPosition(recyclerView);

                    // When no item is fully visible, FindFirstCompletelyVisibleItemPosition
                    // returns -1 (NoPosition) and no snap is reported.
                    if (snappedPosition != -1)
                    {
                        this.OnSnap?.Invoke(snappedPosition);
                    }
                }
            }

            protected override void Dispose(bool disposing)
            {
                if (disposing)
                {
                    this.OnSnap = null;
                }

                base.Dispose(disposing);
            }

            private int GetSnappedPosition(RecyclerView recyclerView)
            {
                var layoutManager = recyclerView.GetLayoutManager();

                if (layoutManager is LinearLayoutManager linearLayoutManager)
                {
                    return linearLayoutManager.FindFirstCompletelyVisibleItemPosition();
                }

                return RecyclerView.NoPosition;
            }
        }

        private class CollectionSmoothScroller : LinearSmoothScroller
        {
            /// <summary>
            /// SnapPreferenceStart makes a smooth scroll end with the target's start edge aligned
            /// to the list's start, matching the non-animated ScrollToPosition path.
            /// </summary>
            protected override int HorizontalSnapPreference { get; } = SnapPreferenceStart;

            protected override int VerticalSnapPreference { get; } = SnapPreferenceStart;

            public CollectionSmoothScroller(Context context) : base(context)
            {
            }
        }

        private class RecyclerViewAdapter : RecyclerView.Adapter
        {
            /// <summary>
            /// With no delegate the list is empty, so the adapter can be attached before data is
            /// provided.
            /// </summary>
            public override int ItemCount => this.RecyclerDelegate?.Count ?? 0;

            public ICollectionDelegate RecyclerDelegate { get; set; }

            public override long GetItemId(int position)
            {
                return this.RecyclerDelegate.GetItemId(position);
            }

            public override int GetItemViewType(int position)
            {
                return this.RecyclerDelegate?.GetItemViewType(position) ?? 0;
            }

            public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
            {
                // The holder's stored element is handed back to the delegate so it can refill the
                // same cross-platform view for the new position.
                this.RecyclerDelegate.UpdateView(((BaseViewHolderType)holder).Element, holder.ItemViewType, position);
            }

            /// <summary>
            /// The delegate builds the element for the view type, and its native view is wrapped
            /// with RecyclerView layout params derived from that type's item layout parameters.
            /// </summary>
            public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
            {
                var element = this.RecyclerDelegate.GetView(viewType);
                var nativeView = (View)element.NativeElement;

                int width;
                var itemLayoutParams = this.RecyclerDelegate.GetItemLayoutParams(viewType);
                if (itemLayoutParams.WidthMode == SizeMode.Fix)
                {
                    // Fixed sizes go from dp to pixels and are rounded with Math.Round's default
                    // to-even rule, so 262.5 becomes 262 and 263.5 becomes 264.
                    width = (int) Math.Round(itemLayoutParams.Width.ConvertDpToPixels());
                }
                else if (itemLayoutParams.WidthMode == SizeMode.Wrap)
                {
                    // -2 is Android's WRAP_CONTENT; -1 below is MATCH_PARENT, used for every mode
                    // other than Fix and Wrap.
                    width = -2;
                }
                else
                {
                    width = -1;
                }

                int height;
                if (itemLayoutParams.HeightMode == SizeMode.Fix)
                {
                    height = (int) Math.Round(itemLayoutParams.Height.ConvertDpToPixels());
                }
                else if (itemLayoutParams.HeightMode == SizeMode.Wrap)
                {
                    height = -2;
                }
                else
                {
                    height = -1;
                }

                nativeView.LayoutParameters = new RecyclerView.LayoutParams(width, height);

                return new BaseViewHolderType(nativeView, element);
            }

            protected override void Dispose(bool disposing)
            {
                if (disposing)
                {
                    this.RecyclerDelegate = null;
                }

                base.Dispose(disposing);
            }

            private class BaseViewHolderType :
                RecyclerView.ViewHolder
            {
                public BaseViewHolderType(View view, IUIElement element) : base(view)
                {
                    this.Element = element;
                }

                public IUIElement Element { get; }
            }
        }
    }
}

// Stand-in for the AndroidX libraries (ConstraintLayout, RecyclerView, ViewPager, PercentLayout, AppCompat):
// there is no Android SDK here. A constraint set keeps its constraints per view id and writes them into the
// children's layout params; a recycler view binds a row for every item of its adapter; nothing is drawn.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Content.Res;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;

namespace AndroidX.ConstraintLayout.Widget
{
    /// <summary>
    /// Nothing is measured or positioned by constraints here: the layout params only hold the
    /// values, and MaxWidth and MaxHeight limit nothing, whereas AndroidX solves the constraints to
    /// place and size each child.
    /// </summary>
    public class ConstraintLayout : ViewGroup
    {
        public ConstraintLayout(Context context) : base(context) { }
        public ConstraintLayout(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public ConstraintLayout(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { }
        public ConstraintLayout(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes) { }
        protected ConstraintLayout(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public int MaxWidth { get; set; }
        public int MaxHeight { get; set; }

        protected override ViewGroup.LayoutParams GenerateDefaultLayoutParams() => new LayoutParams(ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent);
        protected override bool CheckLayoutParams(ViewGroup.LayoutParams p) => p is LayoutParams;
        protected override ViewGroup.LayoutParams GenerateLayoutParams(ViewGroup.LayoutParams p) => new LayoutParams(p);

        public new class LayoutParams : MarginLayoutParams
        {
            public const int Unset = -1;
            public const int ParentId = 0;
            public const int MatchConstraint = 0;
            public const int Left = 1;
            public const int Right = 2;
            public const int Top = 3;
            public const int Bottom = 4;
            public const int Baseline = 5;
            public const int Start = 6;
            public const int End = 7;
            public const int ChainSpread = 0;
            public const int ChainSpreadInside = 1;
            public const int ChainPacked = 2;
            public const int Horizontal = 0;
            public const int Vertical = 1;

            public LayoutParams(int width, int height) : base(width, height) { }
            public LayoutParams(ViewGroup.LayoutParams source) : base(source)
            {
                if (source is LayoutParams c) CopyFrom(c);
            }
            public LayoutParams(Context c, IAttributeSet attrs) : base(c, attrs) { }

            public int LeftToLeft { get; set; } = Unset;
            public int LeftToRight { get; set; } = Unset;
            public int RightToLeft { get; set; } = Unset;
            public int RightToRight { get; set; } = Unset;
            public int TopToTop { get; set; } = Unset;
            public int TopToBottom { get; set; } = Unset;
            public int BottomToTop { get; set; } = Unset;
            public int BottomToBottom { get; set; } = Unset;
            public int StartToStart { get; set; } = Unset;
            public int StartToEnd { get; set; } = Unset;
            public int EndToStart { get; set; } = Unset;
            public int EndToEnd { get; set; } = Unset;
            public float HorizontalBias { get; set; } = 0.5f;
            public float VerticalBias { get; set; } = 0.5f;
            public float HorizontalWeight { get; set; } = -1f;
            public float VerticalWeight { get; set; } = -1f;
            public int HorizontalChainStyle { get; set; }
            public int VerticalChainStyle { get; set; }
            public string DimensionRatio { get; set; }
            public bool ConstrainedWidth { get; set; }
            public bool ConstrainedHeight { get; set; }
            public float MatchConstraintPercentWidth { get; set; } = 1f;
            public float MatchConstraintPercentHeight { get; set; } = 1f;
            public int MatchConstraintMinWidth { get; set; }
            public int MatchConstraintMinHeight { get; set; }
            public int MatchConstraintMaxWidth { get; set; }
            public int MatchConstraintMaxHeight { get; set; }
            public int GuideBegin { get; set; } = Unset;
            public int GuideEnd { get; set; } = Unset;
            public float GuidePercent { get; set; } = -1f;
            public int Orientation { get; set; } = Unset;

            void CopyFrom(LayoutParams c)
            {
                LeftToLeft = c.LeftToLeft; LeftToRight = c.LeftToRight; RightToLeft = c.RightToLeft; RightToRight = c.RightToRight;
                TopToTop = c.TopToTop; TopToBottom = c.TopToBottom; BottomToTop = c.BottomToTop; BottomToBottom = c.BottomToBottom;
                StartToStart = c.StartToStart; StartToEnd = c.StartToEnd; EndToStart = c.EndToStart; EndToEnd = c.EndToEnd;
                HorizontalBias = c.HorizontalBias; VerticalBias = c.VerticalBias; HorizontalWeight = c.HorizontalWeight; VerticalWeight = c.VerticalWeight;
                HorizontalChainStyle = c.HorizontalChainStyle; VerticalChainStyle = c.VerticalChainStyle; DimensionRatio = c.DimensionRatio;
                ConstrainedWidth = c.ConstrainedWidth; ConstrainedHeight = c.ConstrainedHeight;
                MatchConstraintPercentWidth = c.MatchConstraintPercentWidth; MatchConstraintPercentHeight = c.MatchConstraintPercentHeight;
                MatchConstraintMinWidth = c.MatchConstraintMinWidth; MatchConstraintMinHeight = c.MatchConstraintMinHeight;
                MatchConstraintMaxWidth = c.MatchConstraintMaxWidth; MatchConstraintMaxHeight = c.MatchConstraintMaxHeight;
                GuideBegin = c.GuideBegin; GuideEnd = c.GuideEnd; GuidePercent = c.GuidePercent; Orientation = c.Orientation;
            }
        }
    }

    public class ConstraintHelper : View
    {
        public ConstraintHelper(Context context) : base(context) { }
        public int[] ReferencedIds { get; set; } = new int[0];
    }

    public class Guideline : View
    {
        public Guideline(Context context) : base(context) { }
        public void SetGuidelineBegin(int margin) => Params.GuideBegin = margin;
        public void SetGuidelineEnd(int margin) => Params.GuideEnd = margin;
        public void SetGuidelinePercent(float ratio) => Params.GuidePercent = ratio;
        /// <summary>
        /// A guideline without constraint layout params is given new zero-size ones here; AndroidX
        /// casts the existing params and fails when they are missing or of another type.
        /// </summary>
        ConstraintLayout.LayoutParams Params => LayoutParameters as ConstraintLayout.LayoutParams ?? (ConstraintLayout.LayoutParams)(LayoutParameters = new ConstraintLayout.LayoutParams(0, 0));
    }

    public class Barrier : ConstraintHelper
    {
        public const int Left = 0;
        public const int Top = 2;
        public const int Right = 1;
        public const int Bottom = 3;
        public const int Start = 5;
        public const int End = 6;

        public Barrier(Context context) : base(context) { }
        public int Type { get; set; }
        public bool AllowsGoneWidget { get; set; } = true;
        public int Margin { get; set; }
    }

    public class Placeholder : View
    {
        public Placeholder(Context context) : base(context) { }
        public int EmptyVisibility { get; set; }
        public void SetContentId(int id) => ContentId = id;
        public int ContentId { get; private set; }
    }

    /// <summary>Constraints per view id; Clone reads a layout's children, ApplyTo writes them back.</summary>
    public class ConstraintSet : Java.Lang.Object
    {
        public const int Unset = -1;
        public const int ParentId = 0;
        public const int MatchConstraint = 0;
        public const int WrapContent = -2;
        public const int Left = 1;
        public const int Right = 2;
        public const int Top = 3;
        public const int Bottom = 4;
        public const int Baseline = 5;
        public const int Start = 6;
        public const int End = 7;
        public const int ChainSpread = 0;
        public const int ChainSpreadInside = 1;
        public const int ChainPacked = 2;

        readonly Dictionary<int, ConstraintLayout.LayoutParams> constraints = new Dictionary<int, ConstraintLayout.LayoutParams>();

        ConstraintLayout.LayoutParams Get(int id)
        {
            if (!constraints.TryGetValue(id, out var c))
            {
                c = new ConstraintLayout.LayoutParams(ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent);
                constraints.Add(id, c);
            }
            return c;
        }

        public ConstraintLayout.LayoutParams GetConstraint(int id) => constraints.TryGetValue(id, out var c) ? c : null;

        public void Clone(ConstraintLayout constraintLayout)
        {
            constraints.Clear();
            for (var i = 0; i < constraintLayout.ChildCount; i++)
            {
                var child = constraintLayout.GetChildAt(i);
                if (child.Id == View.NoId) throw new Java.Lang.RuntimeException("All children of ConstraintLayout must have ids to use ConstraintSet");
                constraints[child.Id] = new ConstraintLayout.LayoutParams(child.LayoutParameters ?? new ConstraintLayout.LayoutParams(ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent));
            }
        }

        public void ApplyTo(ConstraintLayout constraintLayout)
        {
            for (var i = 0; i < constraintLayout.ChildCount; i++)
            {
                var child = constraintLayout.GetChildAt(i);
                if (constraints.TryGetValue(child.Id, out var c)) child.LayoutParameters = new ConstraintLayout.LayoutParams(c);
            }
            constraintLayout.RequestLayout();
        }

        public void Connect(int startID, int startSide, int endID, int endSide, int margin)
        {
            var c = Get(startID);
            // Any end side other than the matching one is taken as the opposite side here, so Left
            // to Top sets LeftToRight; AndroidX throws an IllegalArgumentException for such pairs.
            switch (startSide)
            {
                case Left:
                    if (endSide == Left) { c.LeftToLeft = endID; c.LeftToRight = Unset; } else { c.LeftToRight = endID; c.LeftToLeft = Unset; }
                    c.LeftMargin = margin;
                    break;
                case Right:
                    if (endSide == Left) { c.RightToLeft = endID; c.RightToRight = Unset; } else { c.RightToRight = endID; c.RightToLeft = Unset; }
                    c.RightMargin = margin;
                    break;
                case Top:
                    if (endSide == Top) { c.TopToTop = endID; c.TopToBottom = Unset; } else { c.TopToBottom = endID; c.TopToTop = Unset; }
                    c.TopMargin = margin;
                    break;
                case Bottom:
                    if (endSide == Bottom) { c.BottomToBottom = endID; c.BottomToTop = Unset; } else { c.BottomToTop = endID; c.BottomToBottom = Unset; }
                    c.BottomMargin = margin;
                    break;
                case Start:
                    if (endSide == Start) { c.StartToStart = endID; c.StartToEnd = Unset; } else { c.StartToEnd = endID; c.StartToStart = Unset; }
                    c.MarginStart = margin;
                    break;
                case End:
                    if (endSide == End) { c.EndToEnd = endID; c.EndToStart = Unset; } else { c.EndToStart = endID; c.EndToEnd = Unset; }
                    c.MarginEnd = margin;
                    break;
                default:
                    // Baseline lands here and throws, although AndroidX connects a baseline to
                    // another view's baseline.
                    throw new ArgumentException("side " + startSide + " is not a side");
            }
        }

        public void Clear(int viewId) => constraints.Remove(viewId);

        public void Clear(int viewId, int anchor)
        {
            if (!constraints.TryGetValue(viewId, out var c)) return;
            switch (anchor)
            {
                case Left: c.LeftToLeft = c.LeftToRight = Unset; c.LeftMargin = 0; break;
                case Right: c.RightToLeft = c.RightToRight = Unset; c.RightMargin = 0; break;
                case Top: c.TopToTop = c.TopToBottom = Unset; c.TopMargin = 0; break;
                case Bottom: c.BottomToTop = c.BottomToBottom = Unset; c.BottomMargin = 0; break;
                case Start: c.StartToStart = c.StartToEnd = Unset; break;
                case End: c.EndToStart = c.EndToEnd = Unset; break;
            }
        }

        public void CenterHorizontally(int centerID, int leftID, int leftSide, int leftMargin, int rightID, int rightSide, int rightMargin, float bias)
        {
            Connect(centerID, Left, leftID, leftSide, leftMargin);
            Connect(centerID, Right, rightID, rightSide, rightMargin);
            Get(centerID).HorizontalBias = bias;
        }

        public void CenterVertically(int centerID, int topID, int topSide, int topMargin, int bottomID, int bottomSide, int bottomMargin, float bias)
        {
            Connect(centerID, Top, topID, topSide, topMargin);
            Connect(centerID, Bottom, bottomID, bottomSide, bottomMargin);
            Get(centerID).VerticalBias = bias;
        }

        public void ConstrainWidth(int viewId, int width) => Get(viewId).Width = width;
        public void ConstrainHeight(int viewId, int height) => Get(viewId).Height = height;
        public void ConstrainMaxWidth(int viewId, int width) => Get(viewId).MatchConstraintMaxWidth = width;
        public void ConstrainMaxHeight(int viewId, int height) => Get(viewId).MatchConstraintMaxHeight = height;
        public void ConstrainMinWidth(int viewId, int width) => Get(viewId).MatchConstraintMinWidth = width;
        public void ConstrainMinHeight(int viewId, int height) => Get(viewId).MatchConstraintMinHeight = height;
        public void ConstrainPercentWidth(int viewId, float percent) => Get(viewId).MatchConstraintPercentWidth = percent;
        public void ConstrainPercentHeight(int viewId, float percent) => Get(viewId).MatchConstraintPercentHeight = percent;
        public void SetHorizontalBias(int viewId, float bias) => Get(viewId).HorizontalBias = bias;
        public void SetVerticalBias(int viewId, float bias) => Get(viewId).VerticalBias = bias;
        public void SetDimensionRatio(int viewId, string ratio) => Get(viewId).DimensionRatio = ratio;
        public void SetHorizontalWeight(int viewId, float weight) => Get(viewId).HorizontalWeight = weight;
        public void SetVerticalWeight(int viewId, float weight) => Get(viewId).VerticalWeight = weight;

        /// <summary>Links the views one after another between the two anchors, as the platform does.</summary>
        public void CreateHorizontalChain(int leftId, int leftSide, int rightId, int rightSide, int[] chainIds, float[] weights, int style) =>
            CreateChain(leftId, leftSide, rightId, rightSide, chainIds, weights, style, Left, Right, true);

        public void CreateVerticalChain(int topId, int topSide, int bottomId, int bottomSide, int[] chainIds, float[] weights, int style) =>
            CreateChain(topId, topSide, bottomId, bottomSide, chainIds, weights, style, Top, Bottom, false);

        void CreateChain(int firstId, int firstSide, int lastId, int lastSide, int[] ids, float[] weights, int style, int lead, int trail, bool horizontal)
        {
            if (ids.Length < 2) throw new ArgumentException("must have 2 or more widgets in a chain");
            if (weights != null && weights.Length != ids.Length) throw new ArgumentException("must have 2 or more widgets in a chain");
            var head = Get(ids[0]);
            if (horizontal) head.HorizontalChainStyle = style; else head.VerticalChainStyle = style;
            Connect(ids[0], lead, firstId, firstSide, 0);
            for (var i = 1; i < ids.Length; i++)
            {
                Connect(ids[i], lead, ids[i - 1], trail, 0);
                Connect(ids[i - 1], trail, ids[i], lead, 0);
                if (weights != null)
                {
                    if (horizontal) Get(ids[i]).HorizontalWeight = weights[i]; else Get(ids[i]).VerticalWeight = weights[i];
                }
            }
            if (weights != null)
            {
                if (horizontal) head.HorizontalWeight = weights[0]; else head.VerticalWeight = weights[0];
            }
            Connect(ids[ids.Length - 1], trail, lastId, lastSide, 0);
        }
    }
}

namespace AndroidX.PercentLayout.Widget
{
    /// <summary>Sizes children that ask for a percent of the parent's size, and restores them after layout.</summary>
    public class PercentLayoutHelper : Java.Lang.Object
    {
        readonly ViewGroup host;

        public PercentLayoutHelper(ViewGroup host) { this.host = host; }

        /// <summary>
        /// Attributes are not read: the info always comes back with no percents set (-1), whereas
        /// AndroidX parses the percent attributes and returns null when none is given.
        /// </summary>
        public static PercentLayoutInfo GetPercentLayoutInfo(Context context, IAttributeSet attrs) => new PercentLayoutInfo();

        /// <summary>
        /// Leaves the params untouched; AndroidX reads the width and height attributes from the
        /// array into them.
        /// </summary>
        public static void FetchWidthAndHeight(ViewGroup.LayoutParams @params, TypedArray array, int widthAttr, int heightAttr) { }

        public void AdjustChildren(int widthMeasureSpec, int heightMeasureSpec)
        {
            var widthHint = View.MeasureSpec.GetSize(widthMeasureSpec) - host.PaddingLeft - host.PaddingRight;
            var heightHint = View.MeasureSpec.GetSize(heightMeasureSpec) - host.PaddingTop - host.PaddingBottom;
            for (var i = 0; i < host.ChildCount; i++)
            {
                var p = host.GetChildAt(i).LayoutParameters;
                if (p is IPercentLayoutParams pp && pp.PercentLayoutInfo != null) pp.PercentLayoutInfo.FillLayoutParams(p, widthHint, heightHint);
            }
        }

        public void RestoreOriginalParams()
        {
            for (var i = 0; i < host.ChildCount; i++)
            {
                var p = host.GetChildAt(i).LayoutParameters;
                if (p is IPercentLayoutParams pp && pp.PercentLayoutInfo != null) pp.PercentLayoutInfo.RestoreLayoutParams(p);
            }
        }

        /// <summary>
        /// Always false, so no second measure pass is asked for; AndroidX reports true when a
        /// percent-sized child measured too small for its content.
        /// </summary>
        public bool HandleMeasuredStateTooSmall() => false;

        public interface IPercentLayoutParams : IJavaObject
        {
            PercentLayoutInfo PercentLayoutInfo { get; }
        }

        public class PercentLayoutInfo : Java.Lang.Object
        {
            int savedWidth, savedHeight;
            bool saved;

            public float WidthPercent { get; set; } = -1f;
            public float HeightPercent { get; set; } = -1f;

            /// <summary>
            /// Only width and height are filled here; AndroidX also sets percent margins and the
            /// aspect ratio.
            /// </summary>
            public void FillLayoutParams(ViewGroup.LayoutParams p, int widthHint, int heightHint)
            {
                if (!saved)
                {
                    savedWidth = p.Width;
                    savedHeight = p.Height;
                    saved = true;
                }
                if (WidthPercent >= 0) p.Width = (int)Math.Round(widthHint * WidthPercent);
                if (HeightPercent >= 0) p.Height = (int)Math.Round(heightHint * HeightPercent);
            }

            public void RestoreLayoutParams(ViewGroup.LayoutParams p)
            {
                if (!saved) return;
                p.Width = savedWidth;
                p.Height = savedHeight;
                saved = false;
            }
        }
    }

    /// <summary>
    /// This layout never calls the helper from measure or layout, so percents take no effect unless
    /// a host calls AdjustChildren itself; AndroidX adjusts the children in onMeasure and restores
    /// them in onLayout.
    /// </summary>
    public class PercentFrameLayout : FrameLayout
    {
        public PercentFrameLayout(Context context) : base(context) { }

        public new class LayoutParams : FrameLayout.LayoutParams, PercentLayoutHelper.IPercentLayoutParams
        {
            public LayoutParams(int width, int height) : base(width, height) { }
            /// <summary>
            /// The attributes are ignored and the size is wrap content both ways, whereas AndroidX
            /// reads the size and the percent attributes.
            /// </summary>
            public LayoutParams(Context c, IAttributeSet attrs) : base(ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent) { }
            public PercentLayoutHelper.PercentLayoutInfo PercentLayoutInfo { get; } = new PercentLayoutHelper.PercentLayoutInfo();
        }
    }
}

namespace AndroidX.AppCompat.Widget
{
    public class SwitchCompat : CompoundButton
    {
        public SwitchCompat(Context context) : base(context) { }
        public SwitchCompat(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public Android.Graphics.Drawables.Drawable ThumbDrawable { get; set; }
        public Android.Graphics.Drawables.Drawable TrackDrawable { get; set; }
        public ColorStateList ThumbTintList { get; set; }
        public ColorStateList TrackTintList { get; set; }
    }
}

namespace AndroidX.ViewPager.Widget
{
    public class ViewPager : ViewGroup
    {
        readonly List<IOnPageChangeListener> listeners = new List<IOnPageChangeListener>();
        int currentItem;

        public ViewPager(Context context) : base(context) { }

        public int CurrentItem
        {
            get => currentItem;
            set => SetCurrentItem(value, false);
        }

        /// <summary>
        /// Any number is taken as the item and only OnPageSelected is called, with no scroll or
        /// scroll-state calls and no smooth scroll; AndroidX keeps the item within the adapter's
        /// pages and reports the scroll.
        /// </summary>
        public void SetCurrentItem(int item, bool smoothScroll)
        {
            if (item == currentItem) return;
            currentItem = item;
            foreach (var l in listeners.ToArray()) l.OnPageSelected(item);
        }

        public void AddOnPageChangeListener(IOnPageChangeListener listener) => listeners.Add(listener);
        public void RemoveOnPageChangeListener(IOnPageChangeListener listener) => listeners.Remove(listener);

        public interface IOnPageChangeListener : IJavaObject
        {
            void OnPageScrolled(int position, float positionOffset, int positionOffsetPixels);
            void OnPageScrollStateChanged(int state);
            void OnPageSelected(int position);
        }
    }
}

namespace AndroidX.RecyclerView.Widget
{
    public class RecyclerView : ViewGroup
    {
        public const int NoPosition = -1;
        public const int ScrollStateIdle = 0;
        public const int ScrollStateDragging = 1;
        public const int ScrollStateSettling = 2;
        public const int Horizontal = 0;
        public const int Vertical = 1;

        readonly List<OnScrollListener> scrollListeners = new List<OnScrollListener>();
        readonly List<ViewHolder> holders = new List<ViewHolder>();
        Adapter adapter;
        LayoutManager layoutManager;
        RecycledViewPool pool = new RecycledViewPool();
        ItemAnimator itemAnimator = new DefaultItemAnimator();

        public RecyclerView(Context context) : base(context) { }
        public RecyclerView(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public RecyclerView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { }
        protected RecyclerView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public bool HasFixedSize { get; set; }
        public int ScrollState { get; private set; }
        public int ItemViewCacheSize { get; private set; } = 2;

        public Adapter GetAdapter() => adapter;
        public LayoutManager GetLayoutManager() => layoutManager;
        public ItemAnimator GetItemAnimator() => itemAnimator;
        public void SetItemAnimator(ItemAnimator animator) => itemAnimator = animator;
        public void SetItemViewCacheSize(int size) => ItemViewCacheSize = size;
        public void SetRecycledViewPool(RecycledViewPool value) => pool = value ?? new RecycledViewPool();

        public void SetAdapter(Adapter value)
        {
            adapter?.Detach(this);
            adapter = value;
            adapter?.Attach(this);
            Rebind();
        }

        public void SetLayoutManager(LayoutManager value)
        {
            layoutManager = value;
            if (layoutManager != null) layoutManager.RecyclerView = this;
            Rebind();
        }

        public void AddOnScrollListener(OnScrollListener listener) => scrollListeners.Add(listener);
        public void RemoveOnScrollListener(OnScrollListener listener) => scrollListeners.Remove(listener);

        public virtual int ComputeHorizontalScrollOffset() => ScrollX;
        public virtual int ComputeVerticalScrollOffset() => ScrollY;

        public ViewHolder FindViewHolderForAdapterPosition(int position) => position >= 0 && position < holders.Count ? holders[position] : null;
        public int GetChildAdapterPosition(View child) => holders.FindIndex(h => h.ItemView == child);

        public void ScrollToPosition(int position) => layoutManager?.ScrollToPosition(position);
        /// <summary>
        /// Jumps at once with no animation, whereas AndroidX scrolls smoothly through the items.
        /// </summary>
        public void SmoothScrollToPosition(int position) => ScrollToPosition(position);

        internal int FirstPosition { get; set; }

        public virtual void OnScrolled(int dx, int dy) { }

        internal void ScrolledTo(int position)
        {
            var old = FirstPosition;
            FirstPosition = position;
            var horizontal = layoutManager != null && layoutManager.CanScrollHorizontally();
            // The deltas count positions, not pixels as in AndroidX: going from item 2 to item 5
            // in a vertical list reports dy = 3, and the state is reported as idle even for a
            // smooth scroll, whereas AndroidX reports settling first.
            int dx = horizontal ? position - old : 0, dy = horizontal ? 0 : position - old;
            OnScrolled(dx, dy);
            foreach (var l in scrollListeners.ToArray()) l.OnScrolled(this, dx, dy);
            ScrollState = ScrollStateIdle;
            foreach (var l in scrollListeners.ToArray()) l.OnScrollStateChanged(this, ScrollStateIdle);
        }

        /// <summary>One row for every item: holders are created per view type (reusing the pool) and bound.</summary>
        internal void Rebind()
        {
            if (adapter == null || layoutManager == null)
            {
                return;
            }
            foreach (var h in holders) pool.PutRecycledView(h);
            holders.Clear();
            RemoveAllViews();
            var count = adapter.ItemCount;
            var recycler = new Recycler();
            var state = new State(count);
            layoutManager.OnLayoutChildren(recycler, state);
            // Every item is bound at once here, whereas AndroidX binds only the items on screen;
            // so FindViewHolderForAdapterPosition gives a holder for any valid position, not only
            // a visible one.
            for (var i = 0; i < count; i++)
            {
                var type = adapter.GetItemViewType(i);
                var holder = pool.GetRecycledView(type) ?? adapter.CreateViewHolder(this, type);
                holder.ItemViewType = type;
                holder.AdapterPosition = i;
                adapter.OnBindViewHolder(holder, i);
                holders.Add(holder);
                if (holder.ItemView.Parent is ViewGroup p) p.RemoveView(holder.ItemView);
                AddView(holder.ItemView);
            }
        }

        internal void Rebind(int position)
        {
            if (position < 0 || position >= holders.Count) { Rebind(); return; }
            adapter.OnBindViewHolder(holders[position], position);
        }

        public abstract class Adapter : Java.Lang.Object
        {
            readonly List<RecyclerView> attached = new List<RecyclerView>();

            public abstract int ItemCount { get; }
            public bool HasStableIds { get; set; }
            public virtual long GetItemId(int position) => NoPosition;
            public virtual int GetItemViewType(int position) => 0;
            public abstract void OnBindViewHolder(ViewHolder holder, int position);
            public abstract ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType);

            public ViewHolder CreateViewHolder(ViewGroup parent, int viewType) => OnCreateViewHolder(parent, viewType);

            internal void Attach(RecyclerView view) => attached.Add(view);
            internal void Detach(RecyclerView view) => attached.Remove(view);

            public void NotifyDataSetChanged() { foreach (var r in attached.ToArray()) r.Rebind(); }
            public void NotifyItemChanged(int position) { foreach (var r in attached.ToArray()) r.Rebind(position); }
            public void NotifyItemRangeChanged(int positionStart, int itemCount)
            {
                for (var i = 0; i < itemCount; i++) NotifyItemChanged(positionStart + i);
            }
            /// <summary>
            /// Inserts and removals rebind every row here, with no item animation, whereas AndroidX
            /// shifts only the affected rows.
            /// </summary>
            public void NotifyItemInserted(int position) => NotifyDataSetChanged();
            public void NotifyItemRemoved(int position) => NotifyDataSetChanged();
        }

        public abstract class ViewHolder : Java.Lang.Object
        {
            protected ViewHolder(View itemView) { ItemView = itemView ?? throw new ArgumentNullException(nameof(itemView)); }
            public View ItemView { get; }
            public int ItemViewType { get; internal set; }
            public int AdapterPosition { get; internal set; } = NoPosition;
            public int LayoutPosition => AdapterPosition;
            public int BindingAdapterPosition => AdapterPosition;
        }

        public class RecycledViewPool : Java.Lang.Object
        {
            readonly Dictionary<int, Queue<ViewHolder>> scrap = new Dictionary<int, Queue<ViewHolder>>();
            readonly Dictionary<int, int> max = new Dictionary<int, int>();

            public int GetRecycledViewCount(int viewType) => scrap.TryGetValue(viewType, out var q) ? q.Count : 0;

            public void SetMaxRecycledViews(int viewType, int maxCount)
            {
                max[viewType] = maxCount;
                if (scrap.TryGetValue(viewType, out var q)) while (q.Count > maxCount) q.Dequeue();
            }

            public ViewHolder GetRecycledView(int viewType) =>
                scrap.TryGetValue(viewType, out var q) && q.Count > 0 ? q.Dequeue() : null;

            public void PutRecycledView(ViewHolder scrapHolder)
            {
                var type = scrapHolder.ItemViewType;
                if (!scrap.TryGetValue(type, out var q)) scrap[type] = q = new Queue<ViewHolder>();
                var limit = max.TryGetValue(type, out var m) ? m : 5;
                if (q.Count < limit) q.Enqueue(scrapHolder);
            }

            public void Clear() => scrap.Clear();
        }

        public class Recycler : Java.Lang.Object { }

        public class State : Java.Lang.Object
        {
            public State(int itemCount) { ItemCount = itemCount; }
            public int ItemCount { get; }
        }

        public new class LayoutParams : MarginLayoutParams
        {
            public LayoutParams(int width, int height) : base(width, height) { }
            public LayoutParams(ViewGroup.LayoutParams source) : base(source) { }
        }

        protected override bool CheckLayoutParams(ViewGroup.LayoutParams p) => p is LayoutParams;
        protected override ViewGroup.LayoutParams GenerateLayoutParams(ViewGroup.LayoutParams p) => new LayoutParams(p);

        public abstract class OnScrollListener : Java.Lang.Object
        {
            public virtual void OnScrolled(RecyclerView recyclerView, int dx, int dy) { }
            public virtual void OnScrollStateChanged(RecyclerView recyclerView, int newState) { }
        }

        public abstract class LayoutManager : Java.Lang.Object
        {
            public RecyclerView RecyclerView { get; internal set; }
            public virtual bool CanScrollHorizontally() => false;
            public virtual bool CanScrollVertically() => false;
            public virtual void OnLayoutChildren(Recycler recycler, State state) { }
            public virtual void ScrollToPosition(int position) => RecyclerView?.ScrolledTo(position);
            public virtual void StartSmoothScroll(SmoothScroller smoothScroller) => ScrollToPosition(smoothScroller.TargetPosition);
            public int ItemCount => RecyclerView?.GetAdapter()?.ItemCount ?? 0;
        }

        public abstract class SmoothScroller : Java.Lang.Object
        {
            public int TargetPosition { get; set; } = NoPosition;
        }

        public abstract class ItemAnimator : Java.Lang.Object { }

        public abstract class OnFlingListener : Java.Lang.Object
        {
            public abstract bool OnFling(int velocityX, int velocityY);
        }
    }

    public abstract class SimpleItemAnimator : RecyclerView.ItemAnimator
    {
        public bool SupportsChangeAnimations { get; set; } = true;
    }

    public class DefaultItemAnimator : SimpleItemAnimator { }

    public class LinearLayoutManager : RecyclerView.LayoutManager
    {
        public const int Horizontal = 0;
        public const int Vertical = 1;

        public LinearLayoutManager(Context context) { Context = context; }
        public LinearLayoutManager(Context context, int orientation, bool reverseLayout) { Context = context; Orientation = orientation; ReverseLayout = reverseLayout; }

        public Context Context { get; }
        public int Orientation { get; set; } = Vertical;
        public bool ReverseLayout { get; set; }
        public int InitialPrefetchItemCount { get; set; } = 2;

        public override bool CanScrollHorizontally() => Orientation == Horizontal;
        public override bool CanScrollVertically() => Orientation == Vertical;

        /// <summary>
        /// The offset is ignored; AndroidX places the item that many pixels from the start edge.
        /// </summary>
        public virtual void ScrollToPositionWithOffset(int position, int offset) => ScrollToPosition(position);

        public int FindFirstVisibleItemPosition() => ItemCount == 0 ? RecyclerView.NoPosition : RecyclerView?.FirstPosition ?? RecyclerView.NoPosition;
        public int FindFirstCompletelyVisibleItemPosition() => FindFirstVisibleItemPosition();
        /// <summary>
        /// Every item counts as visible here, so the last visible position is the last item,
        /// whereas AndroidX reports the last one actually on screen; ReverseLayout and
        /// InitialPrefetchItemCount change nothing.
        /// </summary>
        public int FindLastVisibleItemPosition() => ItemCount - 1;
        public int FindLastCompletelyVisibleItemPosition() => ItemCount - 1;
    }

    public class LinearSmoothScroller : RecyclerView.SmoothScroller
    {
        public const int SnapToStart = -1;
        public const int SnapToEnd = 1;
        public const int SnapToAny = 0;

        public LinearSmoothScroller(Context context) { }

        protected static int SnapPreferenceStart => SnapToStart;
        protected virtual int HorizontalSnapPreference { get; } = SnapToAny;
        protected virtual int VerticalSnapPreference { get; } = SnapToAny;
    }

    public abstract class SnapHelper : RecyclerView.OnFlingListener
    {
        public RecyclerView AttachedTo { get; private set; }
        /// <summary>
        /// Only records the view; AndroidX sets itself as the view's fling listener and adds a
        /// scroll listener, and both subclasses below snap to nothing here, whereas AndroidX snaps
        /// to the nearest item or page.
        /// </summary>
        public void AttachToRecyclerView(RecyclerView recyclerView) => AttachedTo = recyclerView;
        public override bool OnFling(int velocityX, int velocityY) => false;
        public virtual View FindSnapView(RecyclerView.LayoutManager layoutManager) => null;
        public virtual int[] CalculateDistanceToFinalSnap(RecyclerView.LayoutManager layoutManager, View targetView) => new int[2];
        public virtual int FindTargetSnapPosition(RecyclerView.LayoutManager layoutManager, int velocityX, int velocityY) => RecyclerView.NoPosition;
    }

    public class LinearSnapHelper : SnapHelper { }

    public class PagerSnapHelper : SnapHelper { }
}

/*
 * Connects a core list adapter to a CyrodorListView. SetAdapter wraps it in a CyrodorListAdapter
 * built with the UI thread queue, installs it and routes row taps back to it. Invalidate and
 * UpdateData act only once an adapter is set, and scroll-state changes reach the
 * OnScrollStateChanged action through one ScrollListener that is attached on first use.
 */
using System;
using System.Collections.Immutable;
using Cyrodor.UI.Android.API.Component;
using Cyrodor.UI.Android.API.List;
using Cyrodor.UI.Android.API.Listener;
using Cyrodor.UI.Core.API.List;
using Cyrodor.UI.Core.API.List.Model;
using Cyrodor.UI.Core.API.Property;
using Cyrodor.UI.Core.API.Property.Interface;
using Cyrodor.UI.Core.API.Property.Interface.Implementor;
using Cyrodor.UI.Core.API.Threading;

namespace Cyrodor.UI.Android.API.Property
{
    /// <summary>
    /// A list element on a ListView: the core list adapter is wrapped in a platform adapter, taps
    /// on rows go back to it, and scroll states are passed on.
    /// </summary>
    public class ListImp : DisposablePropertyImp<CyrodorListView>, IListPropertyImp
    {
        private readonly IUIThreadQueue uiThread;
        private CyrodorListAdapter adapter;
        private ScrollListener scrollListener;
        private Action<ScrollState> onScrollStateChanged;

        public ListImp(IUIThreadQueue uiThreadQueue)
        {
            uiThread = uiThreadQueue;
        }

        public int FirstVisiblePosition
        {
            get => NativeView.FirstVisiblePosition;
            // Setting moves the list to that row through SetSelection, without animation.
            set => NativeView.SetSelection(value);
        }

        public Action<ScrollState> OnScrollStateChanged
        {
            get => onScrollStateChanged;
            set
            {
                onScrollStateChanged = value;
                // The listener is attached only once. Its callback reads the field when an event
                // arrives, so later assignments replace the action without adding a second
                // listener. The native state is cast through int, so the two enums must share
                // numeric values.
                if (scrollListener == null)
                {
                    scrollListener = new ScrollListener();
                    scrollListener.Attach(NativeView, null, (view, state) => onScrollStateChanged?.Invoke((ScrollState) (int) state));
                }
            }
        }

        public void Invalidate()
        {
            adapter?.NotifyDataSetChanged();
        }

        public void ScrollTo(int position, ScrollSnapPosition scrollSnapPosition, bool smooth)
        {
            if (smooth)
            {
                NativeView.SmoothScrollToPosition(position);
            }
            else
            {
                NativeView.SetSelection(position);
            }
        }

        public void SetAdapter(IListAdapter listAdapter)
        {
            adapter = new CyrodorListAdapter(NativeView.Context, listAdapter, uiThread);
            NativeView.Adapter = adapter;
            // The click lambda reads the adapter field when a row is tapped, so taps go to the
            // latest adapter and are ignored once Dispose clears it.
            NativeView.SetItemClickAction((view, position) => adapter?.OnClick(view, position));
        }

        public void UpdateData(IImmutableList<ICellModel> value)
        {
            if (adapter != null)
            {
                adapter.ItemList = value;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                scrollListener?.Detach();
                scrollListener?.Dispose();
                scrollListener = null;
                adapter = null;
                onScrollStateChanged = null;
            }
            base.Dispose(disposing);
        }
    }
}

/*
 * Supplies a collection view with filter choices. While FilterChoiceList is empty, it reports a
 * single item of type 1, which is a centered loader. Otherwise it reports one type-0
 * FilterChoiceView per choice, each at a fixed row height. UpdateView fills each choice view and
 * wires its click to ClickAction with that choice.
 */
using System;
using System.Collections.Generic;
using Cyrodor.UI.Core.API.Property.Interface;
using Cyrodor.UI.Core.API.UIElement;
using Cyrodor.UI.Core.API.UIElement.Container;

namespace SyviRen.UI.Core.API.View.Filter
{
    public class FilterDelegate : ICollectionDelegate
    {
        public const int CELL_HEIGHT = 36;

        /// <summary>
        /// An empty list still yields one item so the loader row has a slot: three choices give 3,
        /// and zero choices give 1.
        /// </summary>
        public int Count => FilterChoiceList.Count == 0 ? 1 : FilterChoiceList.Count;
        public int ItemViewTypeCount => 2;
        public List<FilterData> FilterChoiceList { get; set; } = new List<FilterData>();  
        public Action<FilterData> ClickAction { get; set; }

        public void Dispose()
        {
        }

        public int GetItemId(int position)
        {
            // Ids equal positions, so an item's id changes when the list is reordered or shrinks.
            return position;
        }

        public CollectionItemLayoutParams GetItemLayoutParams(int itemViewType)
        {
            if (itemViewType == 0)
            {
                return new CollectionItemLayoutParams()
                {
                    WidthMode = SizeMode.MatchParent,
                    Height = CELL_HEIGHT,
                };
            }
            else
            {
                return new CollectionItemLayoutParams()
                {
                    WidthMode = SizeMode.MatchParent,
                    HeightMode = SizeMode.MatchParent,
                };
            }
        }

        public int GetItemViewType(int position)
        {
            // The type depends only on whether the list is empty and never on position, so at any
            // moment every row has the same type.
            return FilterChoiceList.Count == 0 ? 1 : 0;
        }

        public IUIElement GetView(int itemViewType)
        {
            if (itemViewType == 0)
            {
                return new FilterChoiceView();
            }
            else
            {
                UIElementAbsoluteContainer loader = new UIElementAbsoluteContainer();
                loader.AddChild(new LoaderElement() { WidthMode = SizeMode.MatchParent, Height = 72, HorizontalLayoutGravity = LayoutGravity.Center, VerticalLayoutGravity = LayoutGravity.Center});
                
                return loader;
            }
        }

        public void UpdateView(IUIElement view, int itemViewType, int position)
        {
            // Loader views fail this check and are left untouched, so position is used as a list
            // index only while choices exist.
            if (view is FilterChoiceView filterView)
            {
                FilterData currentOption = FilterChoiceList[position];

                filterView.UpdateView(currentOption);
                // The lambda captures the option read during this update, so a recycled view
                // reports the choice it was last bound to.
                filterView.SetClickAction(() =>
                {
                    ClickAction(currentOption);
                }, true);
            }
        }
    }
}

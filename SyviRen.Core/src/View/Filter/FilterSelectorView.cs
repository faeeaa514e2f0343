/*
 * Shows a choice list for one filter. A strip as wide as the screen's shorter side is centered in
 * the view, with a 110-tall title bar at its bottom and the list stacked directly above it.
 * SetChoiceData hands the options to FilterDelegate, resizes the list to fit and reloads it. The
 * collection then asks the delegate for row views and binds each one to an option. A tap on a row
 * calls ClickAction, which this view forwards to the delegate.
 */
using System;
using System.Collections.Generic;
using SyviRen.Core.Filter;
using SyviRen.Core.Values;
using SyviRen.Core.Values.ColorGetters;
using Cyrodor.UI.Core.API.Utils;
using Cyrodor.UI.Core.API.Property.Interface;
using Cyrodor.UI.Core.API.UIElement.Container;
using Cyrodor.UI.Core.API.UIElement;
using Cyrodor.UI.Core.API.Style.Interface;

namespace SyviRen.Core.View.Filter
{
    public sealed class FilterSelectorView : UIElementAbsoluteContainer
    {
        private readonly FilterDelegate     filterDelegate = new FilterDelegate();
        private readonly CollectionElement filterCollectionElement;
        private readonly TextElement        title;

        public Action<FilterData> ClickAction
        {
            get => filterDelegate.ClickAction;
            set => filterDelegate.ClickAction = value;
        }

        public FilterSelectorView()
        {
            ISongListColors fontColor = SongListColors.GetInstance();
            // One tenth of the shorter screen side, used as side padding here and in the list's
            // height limit.
            int        UI_MARGIN = DefaultStyles.ScreenShorterSide / 10;

            HeightMode  = SizeMode.Fix;
            WidthMode   = SizeMode.Fix;
            EnableClick = true;

            ConstraintContainer uiClipping = new ConstraintContainer
            {
                Width          = DefaultStyles.ScreenShorterSide,
                HeightMode     = SizeMode.Wrap,
                HorizontalLayoutGravity   = LayoutGravity.Center,
                VerticalLayoutGravity     = LayoutGravity.Center,
                PaddingLeft    = UI_MARGIN,
                PaddingRight    = UI_MARGIN,
            };
            AddChild(uiClipping);
            
            ConstraintContainer filterContainer = new ConstraintContainer
            {
                WidthMode      = SizeMode.Fix,
                HeightMode     = SizeMode.Fix,
                Height         = 110,
                BackgroundColor = fontColor.FilterBoxBackground,
            };
            filterContainer.SetClickAction(() => { }, true);
            uiClipping.AddChild(filterContainer);
            
            title = new TextElement
            {
                WidthMode = SizeMode.Wrap,
                Height    = 30,
                Padding   = 3,
                CornerRadius = 5f,
                VerticalLayoutGravity = LayoutGravity.Center,
                HorizontalLayoutGravity  = LayoutGravity.Center,
                TextAlignment = TextAlignment.Center,
                TextColor = fontColor.FilterTitle,
                Font      = Fonts.SEMIBOLD.WithSize(20),
                BorderWidth = 0,
                
            };
            filterContainer.AddChild(title);

            filterCollectionElement = new CollectionElement
            {
                WidthMode      = SizeMode.Fix,
                CollectionType = CollectionType.ListVertical,
                BackgroundColor = fontColor.ListBackground
            };
            uiClipping.AddChild(filterCollectionElement);
            filterCollectionElement.CollectionDelegate = filterDelegate;
            
            SCConstraintSet constraintSet = new SCConstraintSet();
            constraintSet.Clone(uiClipping);
            // The title bar is pinned to the strip's bottom, and the list's bottom is attached to
            // the title bar's top.
            constraintSet.Connect(filterContainer, ConstraintSide.Bottom, null, ConstraintSide.Bottom, 0);
            constraintSet.Connect(filterCollectionElement, ConstraintSide.Bottom, filterContainer, ConstraintSide.Top, 0);
            constraintSet.ApplyTo(uiClipping);
        }

        /// <summary>
        /// The list must be assigned before UpdateFilterListSize, because the height is computed
        /// from the delegate's Count. Reload comes last so the rows are rebuilt at the new size.
        /// </summary>
        public void SetChoiceData(List<FilterData> data)
        {
            filterDelegate.FilterChoiceList = data;
            UpdateFilterListSize();
            filterCollectionElement.Reload();
        }

        public void SetTitle(string text)
        {
            title.Text = text;
        }

        /// <summary>
        /// Sets the height to two rows at least and one row per option beyond that, capped by the
        /// screen. For example, with a 1080 shorter side on a tablet the margin is 108 and the cap
        /// is 1080 − (110 + 216) = 754. Ten options give 360, and thirty options are capped at 754.
        /// </summary>
        private void UpdateFilterListSize()
        {
            const int  CELL_HEIGHT  = 36;

            int UI_MARGIN = DefaultStyles.ScreenShorterSide / 10;

            int maxHeight;
            if (DeviceUtils.IsTablet)
            {
                maxHeight = DefaultStyles.ScreenShorterSide - (110 + 2 * UI_MARGIN);
            }
            else
            {
                maxHeight = DefaultStyles.ScreenLongerSide - (110 + 4 * UI_MARGIN);
            }

            // Count is at least 1, and the Math.Max lifts it to 2, so an empty list still gets 72,
            // the loader's height.
            filterCollectionElement.Height = Math.Min(Math.Max(filterDelegate.Count, 2) * CELL_HEIGHT, maxHeight);
        }
    }

    /// <summary>
    /// Serves the list in two modes. With options it gives one FilterChoiceView per option (type
    /// 0). With an empty list it reports a single item of type 1, which shows a centered loader.
    /// </summary>
    public class FilterDelegate: ICollectionDelegate, IDisposable
    {
        public const int CELL_HEIGHT = 36;
        
        public System.Action<FilterData> ClickAction { get; set; }
        
        public List<FilterData> FilterChoiceList { get; set; } = new List<FilterData>();

        /// <summary>
        /// An empty list still reports one item, so the collection has a slot for the loader view.
        /// </summary>
        public int Count => FilterChoiceList.Count == 0 ? 1 : FilterChoiceList.Count;

        public int ItemViewTypeCount => 2;

        public void Dispose()
        {
        }
        
        /// <summary>
        /// The ids are positional, so they are not tied to any particular option.
        /// </summary>
        public int GetItemId(int position)
        {
            return position;
        }

        public CollectionItemLayoutParams GetItemLayoutParams(int itemViewType)
        {
            if (itemViewType == 0)
            {
                return new CollectionItemLayoutParams
                {
                    WidthMode  = SizeMode.Fix,
                    Height     = CELL_HEIGHT
                };
            }
            else return new CollectionItemLayoutParams
            {
                WidthMode  = SizeMode.Fix,
                HeightMode = SizeMode.Fix
            };
        }

        /// <summary>
        /// The type depends only on whether the list is empty, so every position gets the same
        /// type.
        /// </summary>
        public int GetItemViewType(int position)
        {
            return FilterChoiceList.Count == 0 ? 1 : 0;
        }

        public IUIElement GetView(int itemViewType)
        {
            if (itemViewType == 0)
            {
                return new FilterChoiceView();
            }

            UIElementAbsoluteContainer collectionLoaderContainer = new UIElementAbsoluteContainer();

            collectionLoaderContainer.AddChild(new LoaderElement
            {
                WidthMode  = SizeMode.Fix,
                Height     = 72,
                HorizontalLayoutGravity  = LayoutGravity.Center,
                VerticalLayoutGravity = LayoutGravity.Center
            });

            return collectionLoaderContainer;
        }

        /// <summary>
        /// Only FilterChoiceView rows are bound, so the loader view is left as it is. The click
        /// action captures the option read for this position, so a tap reports the option last
        /// bound to that row.
        /// </summary>
        public void UpdateView(IUIElement view, int itemViewType, int position)
        {
            if (view is FilterChoiceView filterChoiceView)
            {
                FilterData currentOption = FilterChoiceList[position];
                filterChoiceView.UpdateView(currentOption);

                filterChoiceView.SetClickAction(() =>
                {
                    ClickAction.Invoke(currentOption);
                }, true);
            }
        }
    }
}

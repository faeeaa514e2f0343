using System;
using System.Collections.Generic;
using SyviRen.UI.Core.API.Values;
using SyviRen.UI.Core.API.Values.ColorGetters;
using Cyrodor.UI.Core.API.Property.Interface;
using Cyrodor.UI.Core.API.Style.Interface;
using Cyrodor.UI.Core.API.UIElement;
using Cyrodor.UI.Core.API.UIElement.Container;
using Cyrodor.UI.Core.API.Utils;

namespace SyviRen.UI.Core.API.View.Filter
{
    /// <summary>
    /// View containing a dropdown menu allowing users to select a filter option.
    /// </summary>
    public sealed class FilterSelectorView : UIElementAbsoluteContainer
    {
        private readonly CollectionElement filterCollectionElement;
        private readonly TextElement title;
        private readonly FilterDelegate filterDelegate = new FilterDelegate();

        public FilterSelectorView()
        {
            var songListColors = SongListColors.GetInstance();
            // The side padding is a tenth of the shorter screen side, the same value
            // UpdateFilterListSize subtracts.
            int sidesMargins = DefaultStyles.ScreenShorterSide / 10;

            HeightMode = SizeMode.FILL_PARENT;
            WidthMode = SizeMode.FILL_PARENT;

            // Clicks on the dimmed area are taken by this view so they do not reach the screen
            // below.
            EnableClick = true;

            // The whole screen is the parent.
            //
            // But it has another constraint view as its child with margins on the side.
            // That way the dimming covers the whole screen.
            //
            // This child has 2 children itself.
            var rootMenuContainer = new ConstraintContainer
            {
                Width = DefaultStyles.ScreenShorterSide,
                HeightMode = SizeMode.WRAP_CONTENT,
                HorizontalLayoutGravity = LayoutGravity.CENTER_HORIZONTAL,
                VerticalLayoutGravity = LayoutGravity.CENTER_VERTICAL,
                PaddingLeft = sidesMargins,
                PaddingRight = sidesMargins
            };
            AddChild(rootMenuContainer);

            // The title of the popup.
            var titlePopup = new ConstraintContainer
            {
                WidthMode = SizeMode.FILL_PARENT,
                HeightMode = SizeMode.FIXED,
                Height = 110,
                BackgroundColor = songListColors.FilterBoxBackground
            };
            // An empty click action stops taps on the title from falling through to the dimmed
            // background.
            titlePopup.SetClickAction(() => { }, true);
            rootMenuContainer.AddChild(titlePopup);

            title = new TextElement
            {
                WidthMode = SizeMode.WRAP_CONTENT,
                Height = 30,
                Padding = 3,
                CornerRadius = 5f,
                VerticalLayoutGravity = LayoutGravity.CENTER_VERTICAL,
                HorizontalLayoutGravity = LayoutGravity.CENTER_HORIZONTAL,
                TextAlignment = TextAlignment.CENTER,
                TextColor = songListColors.FilterTitle,
                Font = Fonts.SEMIBOLD.WithSize(20),
                BorderWidth = 0
            };
            titlePopup.AddChild(title);

            // The popup itself. It has some clicks conflicting issues with this system. So the popup itself is a sibling of the title.
            filterCollectionElement = new CollectionElement
            {
                WidthMode = SizeMode.FILL_PARENT,
                CollectionType = CollectionType.VERTICAL,
                BackgroundColor = songListColors.ListBackground
            };
            rootMenuContainer.AddChild(filterCollectionElement);
            filterCollectionElement.CollectionDelegate = filterDelegate;

            // Use constraints instead of gravity in order to allow the whole container (root + dimming background) to be clicked.
            var set11 = new SCConstraintSet();
            set11.Clone(rootMenuContainer);
            set11.Connect(titlePopup, ConstraintSide.TOP, null, ConstraintSide.TOP);
            set11.Connect(filterCollectionElement, ConstraintSide.TOP, titlePopup, ConstraintSide.BOTTOM);
            set11.ApplyTo(rootMenuContainer);
        }

        public Action<FilterData> ClickAction
        {
            get => filterDelegate.ClickAction;
            set => filterDelegate.ClickAction = value;
        }

        public void SetChoiceData(List<FilterData> data)
        {
            // The choices are set before resizing, because the height depends on
            // filterDelegate.Count.
            filterDelegate.FilterChoiceList = data;

            UpdateFilterListSize();

            filterCollectionElement.Reload();
        }

        public void SetTitle(string text)
        {
            title.Text = text;
        }

        /// <summary>
        /// The list height is the row count times 36, with at least 2 rows, capped by the space
        /// left after the 110 title and the margins. For example, on a tablet with a shorter side
        /// of 1000 the cap is 1000 - (110 + 200) = 690.
        /// </summary>
        private void UpdateFilterListSize()
        {
            int filterChoiceHeight = 36;
            int sideMargins = DefaultStyles.ScreenShorterSide / 10;
            int filterListDelta;
            if (DeviceUtils.IsTablet)
            {
                filterListDelta = DefaultStyles.ScreenShorterSide - (110 + (2 * sideMargins));
            }
            else // phone
            {
                // On a phone the cap uses the longer side and subtracts the margin four times
                // instead of twice.
                filterListDelta = DefaultStyles.ScreenLongerSide - (110 + (4 * sideMargins));
            }

            filterCollectionElement.Height = Math.Min(Math.Max(filterDelegate.Count, 2) * filterChoiceHeight, filterListDelta);
        }
    }
}

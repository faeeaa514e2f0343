/*
 * Builds a paging banner: a full-size horizontal collection that snaps one page at a time, with a
 * centred row of small dot indicators over its bottom edge. IndicatorIndex records which dot is
 * highlighted, and the pager's OnSnap callback moves that highlight as the user swipes.
 * PopulatePagerIndicator recolours the dots when the page count is unchanged, or rebuilds them
 * when it changes. CreateView has to run before either path, because both use PagerIndicator.
 */
using Cyrodor.UI.Core.API.Utils;
using Cyrodor.UI.Core.API.UIElement;
using Cyrodor.UI.Core.API.UIElement.Container;
using Cyrodor.UI.Core.API.Property.Interface;
using SyviRen.Core.Values.ColorGetters.Component;

namespace SyviRen.Core.View.HomeCollectionViews
{
    public class HeroBannerView :  UIElementAbsoluteContainer, ISectionView
    {
        public ICollectionElement HeroBannerPager { get; private set; }
        public int IndicatorIndex { get; private set; }
        public UIElementStackContainer PagerIndicator { get; private set; }
        public int Position { get; set; }

        /// <summary>
        /// On a phone the pager keeps 15 units free at the bottom and the indicator row sits at 20.
        /// On a tablet these are 30 and 35. Both use End gravity, so the dots sit 5 units inside
        /// the pager's bottom edge.
        /// </summary>
        private static readonly int PADDING_BOTTOM = DeviceUtils.IsTablet ? 30 : 15;

        public void CreateView()
        {
			var heroBannerColors = HeroBannerColors.GetInstance();

            HeroBannerPager = new CollectionElement
            {
                WidthMode = SizeMode.MatchParent,
                HeightMode = SizeMode.MatchParent,
				CollectionType = CollectionType.ListHorizontal,
                SnappingMode = SnappingMode.SinglePage,
                ScrollDecelerationRate = ScrollDecelerationRate.Normal,
                MarginBottom = PADDING_BOTTOM,
				OnSnap = pos =>
                {
                    // The old dot is cleared before IndicatorIndex is overwritten; if these steps
                    // were swapped, the previous dot would stay highlighted. The snapped position
                    // must be a valid dot index, so the dot count has to match the page count.
                    PagerIndicator.GetChild(IndicatorIndex).BackgroundColor = heroBannerColors.PagerIndicatorUnselectedBackground;
                    IndicatorIndex = pos;
                    PagerIndicator.GetChild(IndicatorIndex).BackgroundColor = heroBannerColors.PagerIndicatorSelectedBackground;
                }
            };

            AddChild(HeroBannerPager);

            PagerIndicator = new UIElementStackContainer
            {
                Orientation = Orientation.Horizontal,
				Height = 14,
                WidthMode = SizeMode.Wrap,
                MarginBottom = PADDING_BOTTOM + 5,
                PaddingLeft = 3,
                VerticalLayoutGravity = LayoutGravity.End,
                HorizontalLayoutGravity = LayoutGravity.Center
            };

            AddChild(PagerIndicator);
        }

        public void PopulatePagerIndicator(int pageCount)
        {
            var colors = HeroBannerColors.GetInstance();

            // When the count is unchanged, the existing dots are kept and only recoloured, so the
            // current selection survives a data refresh.
            if (PagerIndicator.ChildCount == pageCount)
            {
                for (var i = 0; i < pageCount; i++)
                {
                    PagerIndicator.GetChild(i).BackgroundColor =
                        i == IndicatorIndex
                        ? colors.PagerIndicatorSelectedBackground
                        : colors.PagerIndicatorUnselectedBackground;
                }

                return;
            }

            PagerIndicator.RemoveAllChild();
            // With a new count, IndicatorIndex is kept while it is still below pageCount;
            // otherwise it moves to the last page.
            if (IndicatorIndex >= pageCount)
            {
                // A zero page count also resets the index to 0, even though no dot exists; the
                // highlight step at the end is skipped in that case.
                IndicatorIndex = pageCount > 0 ? pageCount - 1 : 0;
            }
            PagerIndicator.Reset();

            for (var i = 0; i < pageCount; i++)
            {
                // A corner radius of 4 on an 8-by-8 element draws a circle with a 1-unit border.
                // New dots get no background here; only the selected one is filled below.
                PagerIndicator.AddChild(new UIElement()
                {
                    Height = 8,
                    Width = 8,
                    MarginRight = 3,
                    BorderColor = colors.PagerIndicatorBorder,
                    BorderWidth = 1,
                    CornerRadius = 4,
                    VerticalLayoutGravity = LayoutGravity.Center
                });
            }

            // This guard prevents GetChild from being called on an empty row.
            if (pageCount != 0)
            {
                PagerIndicator.GetChild(IndicatorIndex).BackgroundColor = colors.PagerIndicatorSelectedBackground;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The null-conditional calls make disposal a no-op for the pager when CreateView
                // never ran.
                HeroBannerPager?.CollectionDelegate?.Dispose();
            }

            base.Dispose(disposing);
        }
    }
}

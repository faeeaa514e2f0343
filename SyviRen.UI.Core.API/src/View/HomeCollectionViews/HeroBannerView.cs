/*
 * Builds the hero banner section: a horizontal pager that snaps a page at a time, with a row of
 * small round indicators centered near its bottom edge. IndicatorIndex is the state both paths
 * share: the snap handler moves the highlight from the old index to the new one, and
 * PopulatePagerIndicator rebuilds or recolors the dots around it. CreateView must run first, since
 * both paths use PagerIndicator.
 */
using SyviRen.UI.Core.API.Values;
using SyviRen.UI.Core.API.Values.ColorGetters.Component;
using Cyrodor.UI.Core.API.Property.Interface;
using Cyrodor.UI.Core.API.UIElement;
using Cyrodor.UI.Core.API.UIElement.Container;
using Cyrodor.UI.Core.API.Utils;

namespace SyviRen.UI.Core.API.View.HomeCollectionViews
{
	public class HeroBannerView : UIElementAbsoluteContainer, ISectionView
	{
		/// <summary>
		/// Tablets leave 30 below the pager and phones 15, and the indicator row sits 5 above that.
		/// </summary>
		private static readonly int PADDING_BOTTOM = DeviceUtils.IsTablet ? 30 : 15;
		public int IndicatorIndex { get; private set; } = 0;//The index of the pager indicator that is currently marked

		//Components
		public ICollectionElement HeroBannerPager { get; private set; }
		public UIElementStackContainer PagerIndicator { get; private set; }
		public int Position { get; set; }

		public void CreateView()
		{
			IHeroBannerColors heroBannerColors = HeroBannerColors.GetInstance();

			HeroBannerPager = new CollectionElement
			{
				WidthMode = SizeMode.Fill,
				HeightMode = SizeMode.Fill,
				CollectionType = CollectionType.Horizontal,
				SnappingMode = SnappingMode.Page,
				ScrollDecelerationRate = ScrollDecelerationRate.Fast,
				MarginBottom = PADDING_BOTTOM,
				OnSnap = (pos) =>
				{
					// The old dot is cleared before IndicatorIndex changes, because after the
					// assignment the old index is lost.
					PagerIndicator.GetChild(IndicatorIndex).BackgroundColor = heroBannerColors.PagerIndicatorUnselectedBackground;
					IndicatorIndex = pos;
					PagerIndicator.GetChild(IndicatorIndex).BackgroundColor = heroBannerColors.PagerIndicatorSelectedBackground;
				},
			};
			AddChild(HeroBannerPager);

			//Add the pager indicator
			PagerIndicator = new UIElementStackContainer()
			{
				Orientation = Orientation.Horizontal,
				Height = 14,
				WidthMode = SizeMode.ContentWrap,
				MarginBottom = PADDING_BOTTOM + 5,
				PaddingLeft = 3,
				VerticalLayoutGravity = LayoutGravity.Bottom,
				HorizontalLayoutGravity = LayoutGravity.Center,
			};

			AddChild(PagerIndicator);
		}

		public void PopulatePagerIndicator(int pageCount)
		{
			IHeroBannerColors heroBannerColors = HeroBannerColors.GetInstance();
			//If the number of child shouldn't change we should just re use the existing views and only modify their background colors
			if (PagerIndicator.ChildCount == pageCount)
			{
				for (int i = 0; i < pageCount; i++)
				{
					PagerIndicator.GetChild(i).BackgroundColor = i == IndicatorIndex ? heroBannerColors.PagerIndicatorSelectedBackground : heroBannerColors.PagerIndicatorUnselectedBackground;
				}
			}
			else
			{
				//Create new pager indicators
				PagerIndicator.RemoveAllChild();
				PagerIndicator.Reset();
				for (int i = 0; i < pageCount; i++)
				{
					PagerIndicator.AddChild(new UIElement
					{
						Height = 8,
						Width = 8,
						MarginRight = 3,
						BorderColor = heroBannerColors.PagerIndicatorBorder,
						BorderWidth = 1,
						CornerRadius = 4f,
						VerticalLayoutGravity = LayoutGravity.Center,
					});
				}

				// With zero pages there is no child to mark, so GetChild is skipped.
				if (pageCount != 0)
				{
					PagerIndicator.GetChild(IndicatorIndex).BackgroundColor = heroBannerColors.PagerIndicatorSelectedBackground;
				}
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// Null-conditional access lets disposal run even if CreateView never created the
				// pager or it has no delegate.
				HeroBannerPager?.CollectionDelegate?.Dispose();
			}

			base.Dispose(disposing);
		}
	}
}

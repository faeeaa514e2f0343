/*
 * Provides the pager indicator colors of the hero banner. GetInstance caches one palette chosen by
 * AppType.Brand on its first call, so later calls return the same object.
 */
using Communication.Galaxie;
using Cyrodor.UI.Core.API.Behavior.Style;
using Cyrodor.UI.Core.API.Graphic;
using Cyrodor.UI.Core.API.Style;
using SyviRen.Core.Settings;
using SyviRen.Core.Values;

namespace SyviRen.Core.Values.ColorGetters.Component
{
	/// <summary>
	/// HeroBannerColors.
	/// </summary>
	public static class HeroBannerColors
	{
		private static IHeroBannerColors _instance;
		
		/// <summary>
		/// GetInstance.
		/// </summary>
		public static IHeroBannerColors GetInstance()
		{
			if (_instance == null)
			{
				// Both branches create palettes with identical values, so the brand choice changes
				// no color here; a brand-specific change needs editing only one of the two
				// classes.
				if (AppType.Brand == AppBrand.SELLEZO)
				{
					_instance = new SellezoColors();
				}
				else
				{
					_instance = new SkColors();
				}
			}
			
            return _instance;
		}
		
		#region types
		
		private class SkColors : IHeroBannerColors
		{
			public Color PagerIndicatorBorder
			{
				get
				{
					return Colors.WhiteColor;
				}
			}
			
			public Color PagerIndicatorSelectedBackground
			{
				get
				{
					return Colors.WhiteColor;
				}
			}
			
			/// <summary>
			/// Unselected indicators are transparent, so only their white border shows; the
			/// selected one is filled white.
			/// </summary>
			public Color PagerIndicatorUnselectedBackground
			{
				get
				{
					return Color.TRANSPARENT;
				}
			}
		}
		
		private class SellezoColors : IHeroBannerColors
		{
			public Color PagerIndicatorBorder
			{
				get
				{
					return Colors.WhiteColor;
				}
			}
			
			public Color PagerIndicatorSelectedBackground
			{
				get
				{
					return Colors.WhiteColor;
				}
			}
			
			public Color PagerIndicatorUnselectedBackground
			{
				get
				{
					return Color.TRANSPARENT;
				}
			}
		}
		
		#endregion
	}
}

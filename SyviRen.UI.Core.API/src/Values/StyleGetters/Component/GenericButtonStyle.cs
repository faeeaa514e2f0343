/*
 * Supplies brand-specific button sizes, chosen on the first GetInstance call and reused after
 * that; DefaultStyles copies the height, corner radius and side paddings into the default button
 * style.
 */
using Communication.Galaxie;
using Cyrodor.UI.Core.API.Utils;

namespace SyviRen.UI.Core.API.Values.StyleGetters.Component
{
	public static class GenericButtonStyle
	{
		private static IGenericButtonStyle _instance;

		public static IGenericButtonStyle GetInstance()
		{
			if (_instance == null)
			{
				// DORRINOR gets the rounded SellezoStyles; every other brand falls back to SkStyles.
				if (AppType.Brand == AppBrand.DORRINOR)
				{
					_instance = new SellezoStyles();
				}
				else
				{
					_instance = new SkStyles();
				}
			}

			return _instance;
		}

		/// <summary>
		/// Values are worked out on each read from DeviceUtils.IsTablet. Both styles use height 50
		/// on tablets and 45 otherwise, with 10 padding on each side, and differ only in corner
		/// radius and stroke width.
		/// </summary>
		private class SkStyles : IGenericButtonStyle
		{
			public float CornerRadius =>
				DeviceUtils.IsTablet
					? 6
					: 5;

			public int Height =>
				DeviceUtils.IsTablet
					? 50
					: 45;

			public int PaddingBottom => 10;

			public int PaddingLeft => 10;

			public int PaddingRight => 10;

			public int PaddingTop => 10;

			public int StrokeWidth => 0;
		}

		private class SellezoStyles : IGenericButtonStyle
		{
			public float CornerRadius =>
				DeviceUtils.IsTablet
					? 25
					: 23;

			public int Height =>
				DeviceUtils.IsTablet
					? 50
					: 45;

			public int PaddingBottom => 10;

			public int PaddingLeft => 10;

			public int PaddingRight => 10;

			public int PaddingTop => 10;

			public int StrokeWidth =>
				DeviceUtils.IsTablet
					? 2
					: 1;
		}
	}
}

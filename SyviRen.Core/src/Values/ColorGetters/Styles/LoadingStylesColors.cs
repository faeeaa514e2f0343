using Communication.Galaxie;
using SyviRen.Core.Settings;
using Cyrodor.UI.Core.API.Graphic;

namespace SyviRen.Core.Values.ColorGetters.Styles
{
	/// <summary>
	/// Gives the loader overlay colours for the current brand, chosen once on the first call and
	/// cached for the rest of the process.
	/// </summary>
	public static class LoadingStylesColors
	{
		/// <summary>
		/// Singleton pattern.
		/// </summary>
		private static ILoadingStylesColors _instance;


		/// <summary>
		/// Singleton pattern.
		/// </summary>
		public static ILoadingStylesColors GetInstance()
		{
			// Not thread-safe; a race on first use only builds an extra instance with the same
			// values.
			if (_instance == null)
			{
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


		/// <summary>
		/// Default brand colors.
		/// </summary>
		private class SkColors : ILoadingStylesColors
		{
			public Color DefaultBackground => Colors.WhiteColor;

			public Color DefaultLoader => Colors.GrayDark;

			public Color GrayOnTransparentBackground => Color.TRANSPARENT;

			public Color GrayOnTransparentText => Colors.GrayDark;

			/// <summary>
			/// White at alpha 130 out of 255, so roughly half of the content behind it shows
			/// through.
			/// </summary>
			public Color GrayOnWhiteBackground => Color.FromRGBA(255, 255, 255, 130);

			public Color GrayOnWhiteText => Colors.GrayDark;

			/// <summary>
			/// Keeps the RGB of Colors.Black and only replaces the alpha with 120, so changing
			/// Colors.Black also changes this overlay.
			/// </summary>
			public Color WhiteOnBlackBackground => Color.FromRGBA(Colors.Black.Red, Colors.Black.Green, Colors.Black.Blue, 120);

			public Color WhiteOnBlackText => Color.WHITE;
		}


		/// <summary>
		/// Sellezo brand colors.
		/// </summary>
		private class SellezoColors : ILoadingStylesColors
		{
			/// <summary>
			/// Sellezo swaps the default background and loader colours of the other brand: a white
			/// loader on dark gray.
			/// </summary>
			public Color DefaultBackground => Colors.GrayDark;

			public Color DefaultLoader => Colors.WhiteColor;

			public Color GrayOnTransparentBackground => Color.TRANSPARENT;

			public Color GrayOnTransparentText => Colors.GrayDark;

			public Color GrayOnWhiteBackground => Color.FromRGBA(255, 255, 255, 130);

			public Color GrayOnWhiteText => Colors.GrayDark;

			public Color WhiteOnBlackBackground => Color.FromRGBA(Colors.Black.Red, Colors.Black.Green, Colors.Black.Blue, 120);

			public Color WhiteOnBlackText => Color.WHITE;
		}
	}
}

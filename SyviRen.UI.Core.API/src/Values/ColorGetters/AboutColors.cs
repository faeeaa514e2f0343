/*
 * Supplies the about screen's colours from one of two private implementations. GetInstance reads
 * AppType.Brand only while nothing is cached, then returns the same object to every later caller,
 * so a brand changed after the first call has no effect.
 */
using Communication.Galaxie;
using Cyrodor.UI.Core.API.Graphic;

namespace SyviRen.UI.Core.API.Values.ColorGetters
{
	/// <summary>
	/// Brand colours for the about screen. The instance is chosen once and cached; DORRINOR uses
	/// SellezoColors and every other brand uses SkColors.
	/// </summary>
	public static class AboutColors
	{
		private static IAboutColors _instance;

		public static IAboutColors GetInstance()
		{
			if (_instance == null)
			{
				if (AppType.Brand == AppBrand.DORRINOR)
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
		/// Each property is an expression-bodied getter, so every read looks up the named Colors
		/// member again; the instance itself holds no state.
		/// </summary>
		private class SkColors : IAboutColors
		{
			public Color Background => Colors.WhiteColor;

			public Color ButtonGradientA => Colors.OrangeColor;

			public Color ButtonGradientB => Colors.OrangeColor;

			public Color ButtonTextNormal => Colors.WhiteColor;

			public Color ButtonTextPressed => Colors.WhitePressedColor;

			public Color DetailsText => Colors.GrayMid;

			public Color VersionText => Colors.GrayDark;
		}

		private class SellezoColors : IAboutColors
		{
			public Color Background => Colors.Black;

			/// <summary>
			/// Both gradient ends are raw RGB channel values, 212/90/103 and 206/43/132, rather
			/// than shared Colors members.
			/// </summary>
			public Color ButtonGradientA => Color.FromRGB(212, 90, 103);

			public Color ButtonGradientB => Color.FromRGB(206, 43, 132);

			public Color ButtonTextNormal => Colors.WhiteColor;

			public Color ButtonTextPressed => Colors.WhitePressedColor;

			public Color DetailsText => Colors.WhiteColor;

			public Color VersionText => Colors.WhiteDarkerColor;
		}
	}
}

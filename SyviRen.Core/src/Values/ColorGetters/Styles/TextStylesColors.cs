using Communication.Galaxie;
using SyviRen.Core.Settings;

namespace SyviRen.Core.Values.ColorGetters.Styles
{
	/// <summary>
	/// Gives the text colours for the current brand; the choice is made on the first call and never
	/// revisited.
	/// </summary>
	public static class TextStylesColors
	{
		/// <summary>
		/// Singleton pattern.
		/// </summary>
		private static ITextStylesColors _instance;


		/// <summary>
		/// Singleton pattern.
		/// </summary>
		public static ITextStylesColors GetInstance()
		{
			// An unlocked lazy check; two first callers may each create an instance, but both are
			// equivalent.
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
		private class SkColors : ITextStylesColors
		{
			public Cyrodor.UI.Core.API.Graphic.Color BlueTitleText => Colors.CyrodorBlueColor;

			public Cyrodor.UI.Core.API.Graphic.Color BoldAttributedText => Colors.GrayMid;

			public Cyrodor.UI.Core.API.Graphic.Color BoldText => Colors.GrayMid;

			public Cyrodor.UI.Core.API.Graphic.Color LinkStyleText => Colors.CyrodorBlueColor;

			public Cyrodor.UI.Core.API.Graphic.Color DefaultText => Colors.GrayMid;
		}


		/// <summary>
		/// Sellezo brand colors.
		/// </summary>
		private class SellezoColors : ITextStylesColors
		{
			public Cyrodor.UI.Core.API.Graphic.Color BlueTitleText => Colors.CyrodorBlueColor;

			/// <summary>
			/// Sellezo uses GrayDark wherever the default brand uses GrayMid; link and title colours
			/// are shared.
			/// </summary>
			public Cyrodor.UI.Core.API.Graphic.Color BoldAttributedText => Colors.GrayDark;

			public Cyrodor.UI.Core.API.Graphic.Color BoldText => Colors.GrayDark;

			public Cyrodor.UI.Core.API.Graphic.Color LinkStyleText => Colors.CyrodorBlueColor;

			public Cyrodor.UI.Core.API.Graphic.Color DefaultText => Colors.GrayDark;
		}
	}
}

using Communication.Galaxie;
using SyviRen.Core.Settings;

namespace SyviRen.Core.Values.ColorGetters.Player
{
	/// <summary>
	/// Gives the player screen colours for the current brand, cached after the first call.
	/// </summary>
	public static class PlayerColors
	{
		/// <summary>
		/// Singleton pattern.
		/// </summary>
		private static IPlayerColors _instance;


		/// <summary>
		/// Singleton pattern.
		/// </summary>
		public static IPlayerColors GetInstance()
		{
			// Not locked; a concurrent first call can replace the instance with an identical one.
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
		private class SkColors : IPlayerColors
		{
			public Cyrodor.UI.Core.API.Graphic.Color Background => Colors.GrayDarker;

			public Cyrodor.UI.Core.API.Graphic.Color CastingContainerBackground => Colors.Black;

			public Cyrodor.UI.Core.API.Graphic.Color CastingText => Colors.WhiteColor;

			/// <summary>
			/// The subscribe container is the only property that differs between the brands:
			/// BlackDark here and plain Black for Sellezo.
			/// </summary>
			public Cyrodor.UI.Core.API.Graphic.Color SubscribeContainerBackground => Colors.BlackDark;

			public Cyrodor.UI.Core.API.Graphic.Color VideoPlayerBackground => Colors.Black;
		}


		/// <summary>
		/// Sellezo brand colors.
		/// </summary>
		private class SellezoColors : IPlayerColors
		{
			public Cyrodor.UI.Core.API.Graphic.Color Background => Colors.GrayDarker;

			public Cyrodor.UI.Core.API.Graphic.Color CastingContainerBackground => Colors.Black;

			public Cyrodor.UI.Core.API.Graphic.Color CastingText => Colors.WhiteColor;

			public Cyrodor.UI.Core.API.Graphic.Color SubscribeContainerBackground => Colors.Black;

			public Cyrodor.UI.Core.API.Graphic.Color VideoPlayerBackground => Colors.Black;
		}
	}
}

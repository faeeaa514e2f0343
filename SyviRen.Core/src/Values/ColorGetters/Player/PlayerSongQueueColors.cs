/*
 * Supplies colours for the player's song queue: transparent buttons with white text, dark gray
 * controls and info containers, and a list area whose background and separator depend on the
 * brand. GetInstance picks SellezoColors or SkColors from AppType.Brand on first use and stores
 * it, so later calls share one object.
 */
using Communication.Galaxie;
using SyviRen.Core.Settings;
using Cyrodor.UI.Core.API.Graphic;

namespace SyviRen.Core.Values.ColorGetters.Player
{
	public static class PlayerSongQueueColors
	{
		/// <summary>
		/// Singleton pattern.
		/// </summary>
		private static IPlayerSongQueueColors _instance;


		/// <summary>
		/// Singleton pattern.
		/// </summary>
		public static IPlayerSongQueueColors GetInstance()
		{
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
		private class SkColors : IPlayerSongQueueColors
		{
			/// <summary>
			/// Button background and border are transparent in both the normal and pressed states,
			/// so only ButtonTextPressed makes a press visible.
			/// </summary>
			public Color ButtonBackgroundNormal => Color.TRANSPARENT;

			public Color ButtonBackgroundPressed => Color.TRANSPARENT;

			public Color ButtonBorder => Color.TRANSPARENT;

			public Color ButtonTextNormal => Colors.WhiteColor;

			public Color ButtonTextPressed => Colors.WhitePressedColor;

			/// <summary>
			/// The default set shows the container and list on white with the light separator.
			/// SellezoColors switches all three, to Black, Black and GrayDarkSeparator.
			/// </summary>
			public Color ContainerBackground => Colors.WhiteColor;

			public Color ControlsContainerBackground => Colors.GrayDarker;

			public Color InfoContainerBackground => Colors.GrayDarker;

			public Color InfoText => Colors.WhiteColor;

			public Color InfoTextAttributed => Colors.GrayLight;

			public Color ListBackground => Colors.WhiteColor;

			public Color ListSeparator => Colors.GrayLightSeparator;
		}


		/// <summary>
		/// Sellezo brand colors.
		/// </summary>
		private class SellezoColors : IPlayerSongQueueColors
		{
			public Color ButtonBackgroundNormal => Color.TRANSPARENT;

			public Color ButtonBackgroundPressed => Color.TRANSPARENT;

			public Color ButtonBorder => Color.TRANSPARENT;

			public Color ButtonTextNormal => Colors.WhiteColor;

			public Color ButtonTextPressed => Colors.WhitePressedColor;

			/// <summary>
			/// Sellezo puts the queue on black, so the separator switches to the dark variant to stay
			/// visible against the list.
			/// </summary>
			public Color ContainerBackground => Colors.Black;

			public Color ControlsContainerBackground => Colors.GrayDarker;

			public Color InfoContainerBackground => Colors.GrayDarker;

			public Color InfoText => Colors.WhiteColor;

			public Color InfoTextAttributed => Colors.GrayLight;

			/// <summary>
			/// Both ListBackground and ContainerBackground are Black here, paired with the dark
			/// separator below.
			/// </summary>
			public Color ListBackground => Colors.Black;

			public Color ListSeparator => Colors.GrayDarkSeparator;
		}
	}
}

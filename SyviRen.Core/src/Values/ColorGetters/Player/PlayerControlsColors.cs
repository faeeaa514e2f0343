/*
 * Supplies the colours of the video player's control bar for the current brand. On its first call,
 * GetInstance builds either SellezoColors or SkColors according to AppType.Brand and keeps it in a
 * static field, so every later call returns that same object. The two sets match on every property
 * except SeekMin.
 */
using Communication.Galaxie;
using SyviRen.Core.Settings;
using Cyrodor.UI.Core.API.Graphic;

namespace SyviRen.Core.Values.ColorGetters.Player
{
	public static class PlayerControlsColors
	{
		/// <summary>
		/// Singleton pattern.
		/// </summary>
		private static IPlayerControlsColors _instance;


		/// <summary>
		/// Singleton pattern.
		/// </summary>
		public static IPlayerControlsColors GetInstance()
		{
			// The brand is read only while _instance is null, so a brand change after the first
			// call does not alter the returned set.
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
		private class SkColors : IPlayerControlsColors
		{
			public Color Background => Colors.PlayerControlsBackgroundColor;

			public Color BufferingLoader => Color.WHITE;

			public Color ChromecastButtonBackground => Color.TRANSPARENT;

			public Color ChromecastButtonTint => Colors.WhiteColor;

			public Color CurrentTimeText => Colors.WhiteColor;

			public Color SeekBuffering => Colors.GrayHintColor;

			public Color SeekMax => Colors.GrayDark;

			/// <summary>
			/// This is the only brand-specific value in the file: OrangeColor here, RedColor in
			/// SellezoColors.
			/// </summary>
			public Color SeekMin => Colors.OrangeColor;

			public Color TimeSeparatorText => Colors.WhiteColor;

			public Color TotalTimeText => Colors.WhiteColor;
		}


		/// <summary>
		/// Sellezo brand colors.
		/// </summary>
		private class SellezoColors : IPlayerControlsColors
		{
			public Color Background => Colors.PlayerControlsBackgroundColor;

			public Color BufferingLoader => Color.WHITE;

			public Color ChromecastButtonBackground => Color.TRANSPARENT;

			public Color ChromecastButtonTint => Colors.WhiteColor;

			public Color CurrentTimeText => Colors.WhiteColor;

			public Color SeekBuffering => Colors.GrayHintColor;

			public Color SeekMax => Colors.GrayDark;

			public Color SeekMin => Colors.RedColor;

			public Color TimeSeparatorText => Colors.WhiteColor;

			public Color TotalTimeText => Colors.WhiteColor;
		}
	}
}

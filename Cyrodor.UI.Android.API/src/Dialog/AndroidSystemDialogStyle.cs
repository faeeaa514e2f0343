/*
 * Holds the colors and fonts the Android system dialog builder uses, as one lazily created shared
 * instance whose properties can be changed at runtime. ResetToDefaultValues swaps in a fresh
 * instance with the defaults below, and builders that already captured the old instance keep using
 * it.
 */
using Cyrodor.UI.Core.API.Graphic;

namespace Cyrodor.UI.Android.API.Dialog
{
	public class AndroidSystemDialogStyle
	{
		#region Style

          public Color BackgroundColor { get; set; } = Color.FromHex("fafafa");

		public Font ButtonFont { get; set; } = Font.MakeSystemFont(FontType.Regular, 19);

		public Color DestructiveButtonColor { get; set; } = Color.RED;

		public Color MessageColor { get; set; } = Color.BLACK;

		public Font MessageFont { get; set; } = Font.MakeSystemFont(FontType.Regular, 16);

		public Color NormalButtonColor { get; set; } = Color.FromRGB(0, 122, 255);

		public Color SeperatorColor { get; set; } = Color.LIGHT_GRAY;

		public Color TextFieldBackgroundColor { get; set; } = Color.WHITE;

		public Color TextFieldBorderColor { get; set; } = Color.BLACK;

		public Color TitleColor { get; set; } = Color.BLACK;

		public Font TitleFont { get; set; } = Font.MakeSystemFont(FontType.Regular, 23);

		#endregion Style

		#region Singleton

	#pragma warning disable CS8618
		/// <summary>
		/// Private, so instances come only from Instance or ResetToDefaultValues.
		/// </summary>
		private AndroidSystemDialogStyle()
	#pragma warning restore CS8618
		{
		}

		private static AndroidSystemDialogStyle _instance;

		public static AndroidSystemDialogStyle Instance
		{
			get => _instance ?? (_instance = new AndroidSystemDialogStyle());
			private set => _instance = value;
		}

		public static void ResetToDefaultValues()
		{
			Instance = new AndroidSystemDialogStyle();
		}

		#endregion Singleton
	}
}

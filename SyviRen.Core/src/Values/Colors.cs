/*
 * Static palette of named UI colors, built once when the class is first used, mostly from hex
 * strings through Color.FromHex and the rest through Color.FromRGBA or Color.FromRGB. The pressed
 * and loading variants copy a base color's red, green and blue channels and set a new alpha, so
 * changing a base color also changes the variants built from it.
 */
using Cyrodor.UI.Core.API.Graphic;

namespace SyviRen.Core.Values
{
	public static class Colors
	{
		public static Color WhiteColor { get; } = Color.FromHex("F3F1EC");
		public static Color WhiteDarkerColor { get; } = Color.FromHex("E9E8E1");
		public static Color GrayLightSeparator { get; } = Color.FromHex("DFDFD9");
		public static Color GrayLight { get; } = Color.FromHex("CBCAC4");
		public static Color GrayMid { get; } = Color.FromHex("787878");
		public static Color GrayDark { get; } = Color.FromHex("585858");
		public static Color GrayDarkSeparator { get; } = Color.FromHex("3E3E3E");
		public static Color GrayDarker { get; } = Color.FromHex("323232");
		public static Color GrayHintColor { get; } = Color.FromHex("6A6A6A");
		public static Color GrayHintLightColor { get; } = Color.FromHex("C4C4C4");
		public static Color GrayBorderColor { get; } = Color.FromHex("CBCAC4");
		public static Color GrayToggleTrackOff { get; } = Color.FromHex("CEC8BA");
		public static Color GrayToggleThumb { get; } = Color.FromHex("DEDAD0");

		public static Color Black { get; } = Color.FromHex("282828");
		public static Color BlackDark { get; } = Color.FromHex("1F1F1F");
		/// <summary>
		/// Alpha 153 of 255 is 60 percent opacity over pure black, matching the name.
		/// </summary>
		public static Color BlackAlpha60 { get; } = Color.FromRGBA(0, 0, 0, 153);

		public static Color OrangeLightColor { get; } = Color.FromHex("E35F42");
		public static Color OrangeColor { get; } = Color.FromHex("E35F42");
		public static Color RedLightColor { get; } = Color.FromHex("F55973");
		public static Color RedColor { get; } = Color.FromHex("CF4F64");
		public static Color RedWarning { get; } = Color.FromHex("B45656");

		public static Color WhiteHeaderColor { get; } = Color.FromHex("eeece6");

		/*
		 * Colors for the pressed state on Cells
		 */
		public static Color WhitePressedColor { get; } = Color.FromRGBA(
			WhiteColor.Red,
			WhiteColor.Green,
			WhiteColor.Blue,
			178
		);

		/// <summary>
		/// Static property initializers run in declaration order, so each base color read here,
		/// such as Black, must stay above its variant; moved below, the variant would read the base
		/// before it is set. Alpha 178 of 255 is about 70 percent opacity.
		/// </summary>
		public static Color BlackPressedColor { get; } = Color.FromRGBA(
			Black.Red,
			Black.Green,
			Black.Blue,
			178
		);

		public static Color GrayMidPressedColor { get; } = Color.FromRGBA(
			GrayMid.Red,
			GrayMid.Green,
			GrayMid.Blue,
			178
		);

		public static Color GrayDarkPressedColor { get; } = Color.FromRGBA(
			GrayDark.Red,
			GrayDark.Green,
			GrayDark.Blue,
			178
		);

		/// <summary>
		/// Unlike the other pressed colors, its channels are literals equal to RedColor's hex
		/// digits rather than reads from RedColor, so editing RedColor leaves this one unchanged.
		/// </summary>
		public static Color PinkLightPressedColor { get; } = Color.FromRGBA(
			0xCF,
			0x4F,
			0x64,
			200
		);

		public static Color OrangePressedColor { get; } = Color.FromRGBA(
			OrangeColor.Red,
			OrangeColor.Green,
			OrangeColor.Blue,
			220
		);

		public static Color ImageLoadingColor { get; } = Color.FromHex("8686861A");

		/// <summary>
		/// Black's channels at alpha 192 of 255, about 75 percent opacity.
		/// </summary>
		public static Color LoadingBackgroundColor { get; } = Color.FromRGBA(
			Black.Red,
			Black.Green,
			Black.Blue,
			192
		);

		public static Color AlmostTransparentBackground { get; } = Color.FromRGBA(0f, 0f, 0f, 0.25f);

		public static Color PlayerControlsBackgroundColor { get; } = Color.FromRGBA(0f, 0f, 0f, 0.4f);

		public static Color FacebookColor { get; } = Color.FromHex("3B5998");

		public static Color CyrodorBlueColor { get; } = Color.FromRGB(24, 199, 255);
		public static Color CyrodorBluePressColor { get; } = Color.FromRGB(23, 107, 164);
	}
}

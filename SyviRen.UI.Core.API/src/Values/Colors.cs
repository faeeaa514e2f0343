/*
 * Defines the app's shared palette as static get-only Color properties, each built once when the
 * class initializes, from either a hex string or RGB/RGBA components. Pressed, loading and overlay
 * variants take the red, green and blue channels of a base color and attach their own alpha, so
 * they follow any change to that base. Static initializers run in declaration order, so each base
 * color is declared above every variant that reads it. Moving a variant above its base would make
 * it read the base's default value instead.
 */
using Cyrodor.UI.Core.API.Graphic;

#pragma warning disable RECS0015 // 'static' modifier is missing (static class implied) => it's expected on custom constant values
#pragma warning disable RECS0013 // Convert to constant => it's expected on custom constant values
#pragma warning disable RECS0016

namespace SyviRen.UI.Core.API.Values
{
    public static class Colors
    {
        #region Donde este comentado | Common
        //white
        public static Color WhiteColor { get; } = Color.FromHex("F3F1EC");
        //whiteDarker
        public static Color WhiteDarkerColor { get; } = Color.FromHex("E9E8E1");

        //graySeparator
        public static Color GrayLightSeparator { get; } = Color.FromHex("DFDFD9");

        //gray
        public static Color GrayLight { get; } = Color.FromHex("CBCAC4");

        //grayAccent
        public static Color GrayMid { get; } = Color.FromHex("787878");

        //grayDarker
        public static Color GrayDark { get; } = Color.FromHex("585858");

        /// <summary>
        /// Lies between GrayDark (585858) and GrayDarker (323232) in lightness, despite being named
        /// a separator.
        /// </summary>
        public static Color GrayDarkSeparator { get; } = Color.FromHex("3E3E3E");

        // grayDark
        public static Color GrayDarker { get; } = Color.FromHex("323232");

        // grayHintColor
        public static Color GrayHintColor { get; } = Color.FromHex("6A6A6A");

        // grayHintColorLight
        public static Color GrayHintLightColor { get; } = Color.FromHex("C4C4C4");

        //grayBorder
        public static Color GrayBorderColor { get; } = Color.FromHex("CBCAC4");

        //grayToggleTrackOff
        public static Color GrayToggleTrackOff { get; } = Color.FromHex("CEC8BA");

        //grayToggleThumb
        public static Color GrayToggleThumb { get; } = Color.FromHex("DEDAD0");

        //black
        public static Color Black { get; } = Color.FromHex("282828");

        //blackDark
        public static Color BlackDark { get; } = Color.FromHex("1F1F1F");

        //blackAlpha60
        public static Color BlackAlpha60 { get; } = Color.FromRGBA(0, 0, 0, 0x99);

        //orangeLight
        public static Color OrangeLightColor { get; } = Color.FromHex("E35F42");

        //orange
        public static Color OrangeColor { get; } = Color.FromHex("E35F42");

        //redlight
        public static Color RedLightColor { get; } = Color.FromHex("F55973");
        /// <summary>
        /// Its hex CF4F64 is repeated as literal channels in PinkLightPressedColor, so changing it
        /// here does not carry over there.
        /// </summary>
        public static Color RedColor { get; } = Color.FromHex("CF4F64");

        //searchHeaderColor
        public static Color WhiteHeaderColor { get; } = Color.FromHex("eeece6");

        //Pressed Colors
        //white_pressed
        public static Color WhitePressedColor { get; } = Color.FromRGBA(WhiteColor.Red, WhiteColor.Green, WhiteColor.Blue, 0xB2);

        //black_pressed
        public static Color BlackPressedColor { get; } = Color.FromRGBA(Black.Red, Black.Green, Black.Blue, 0xB2);

        //grayAccent_pressed
        public static Color GrayMidPressedColor { get; } = Color.FromRGBA(GrayMid.Red, GrayMid.Green, GrayMid.Blue, 0xB2);

        //grayDarker_pressed
        public static Color GrayDarkPressedColor { get; } = Color.FromRGBA(GrayDark.Red, GrayDark.Green, GrayDark.Blue, 0xB2);

        /// <summary>
        /// The channels are literals rather than read from RedColor, and the alpha is decimal 200
        /// rather than the 0xB2 (178) used by the other pressed variants.
        /// </summary>
        public static Color PinkLightPressedColor { get; } = Color.FromRGBA(0xCF, 0x4F, 0x64, 200);

        /// <summary>
        /// Reads OrangeColor's channels with alpha 0xDC (220), which is more opaque than the 0xB2
        /// pressed variants above.
        /// </summary>
        public static Color OrangePressedColor { get; } = Color.FromRGBA(OrangeColor.Red, OrangeColor.Green, OrangeColor.Blue, 0xDC);

        // imageLoading
        public static Color ImageLoadingColor { get; } = Color.FromHex("8686861A");

        //background_loading
        public static Color LoadingBackgroundColor { get; } = Color.FromRGBA(Black.Red, Black.Green, Black.Blue, 192);

        //background
        public static Color AlmostTransparentBackground { get; } = Color.FromRGBA(0, 0, 0, 0.25f);

        /// <summary>
        /// Uses the same black base as AlmostTransparentBackground, but with a float alpha of 0.4
        /// instead of 0.25.
        /// </summary>
        public static Color PlayerControlsBackgroundColor { get; } = Color.FromRGBA(0, 0, 0, 0.4f);

        public static Color FacebookColor { get; } = Color.FromHex("3B5998");

        /// <summary>
        /// Given as decimal RGB with no alpha argument, unlike the hex-based colors above.
        /// </summary>
        public static Color CyrodorBlueColor { get; } = Color.FromRGB(24, 199, 255);

        /// <summary>
        /// Pressed state of CyrodorBlueColor, given as its own darker RGB value rather than an
        /// alpha variant.
        /// </summary>
        public static Color CyrodorBluePressColor { get; } = Color.FromRGB(23, 107, 164);
        #endregion

    }
}

/*
 * Builds the button styles from shared dimensions in GenericButtonStyle, per-state colors from
 * ButtonStylesColors and fonts from Fonts. Each public property builds its style on first read
 * through the matching Create method, stores it in a private field and returns that same instance
 * afterwards, so a change made to a property's result is seen by every later reader. The Create
 * methods are public and return a new instance on each call, which is the way to get a copy that
 * can be changed alone. The weight variants call their base Create method and replace only the
 * font, keeping its size.
 */
using SyviRen.Core.Values.ColorGetters.Styles;
using SyviRen.Core.Values.StyleGetters.Component;
using Cyrodor.UI.Core.API.Utils;
using Cyrodor.UI.Core.API.UIElement;
using Cyrodor.UI.Core.API.Style;
using Cyrodor.UI.Core.API.Style.Interface;
using Cyrodor.UI.Core.API.Property.Interface;

namespace SyviRen.Core.Values
{
    public static class ButtonStyle
    {
        /// <summary>
        /// Backing fields for the properties below; each stays null until its property is first
        /// read and is never reset here, so a cached style keeps the colors and dimensions read at
        /// that first build.
        /// </summary>
        private static ButtonElementStyle _coloredBorder;
        private static ButtonElementStyle _coloredBorderSemiBoldWeight;
        private static ButtonElementStyle _darkBackground;
        private static ButtonElementStyle _destructive;
        private static ButtonElementStyle _gradientBackground;
        private static ButtonElementStyle _gradientBackgroundBlackWeight;
        private static ButtonElementStyle _gradientBackgroundBoldWeight;
        private static ButtonElementStyle _header;
        private static ButtonElementStyle _important;
        private static ButtonElementStyle _whiteBackground;
        /// <summary>
        /// The ?? check runs the Create method only while the field is null; e.g. the first read of
        /// ColoredBorder builds and stores a style, and the second read returns that stored object.
        /// </summary>
        public static ButtonElementStyle ColoredBorder { get => _coloredBorder ?? (_coloredBorder = CreateColoredBorder()); }
        public static ButtonElementStyle ColoredBorderButSemiBoldWeight { get => _coloredBorderSemiBoldWeight ?? (_coloredBorderSemiBoldWeight = CreateColoredBorderSemiBoldWeight()); }
        public static ButtonElementStyle DarkBackground { get => _darkBackground ?? (_darkBackground = CreateDarkBackground()); }
        public static ButtonElementStyle Destructive { get => _destructive ?? (_destructive = CreateDestructive()); }
        public static ButtonElementStyle GradientBackground { get => _gradientBackground ?? (_gradientBackground = CreateGradientBackground()); }
        public static ButtonElementStyle GradientBackgroundButBlackWeight { get => _gradientBackgroundBlackWeight ?? (_gradientBackgroundBlackWeight = CreateGradientBackgroundBlackWeight()); }
        public static ButtonElementStyle GradientBackgroundButBoldWeight { get => _gradientBackgroundBoldWeight ?? (_gradientBackgroundBoldWeight = CreateGradientBackgroundBoldWeight()); }
        public static ButtonElementStyle Header { get => _header ?? (_header = CreateHeader()); }
        public static ButtonElementStyle Important { get => _important ?? (_important = CreateImportant()); }
        public static ButtonElementStyle WhiteBackground { get => _whiteBackground ?? (_whiteBackground = CreateWhiteBackground()); }

        /// <summary>
        /// Outlined button with a 2-unit ColoredBorderBorder border, a bold font at the normal
        /// round-button size, fixed width and centered layout, taking height and corner radius from
        /// GenericButtonStyle; no background color is set, so only border and text are colored.
        /// </summary>
        public static ButtonElementStyle CreateColoredBorder()
        {
            IButtonStylesColors c = ButtonStylesColors.GetInstance();
            ButtonElementStyle s = new ButtonElementStyle()
            {
                Height = GenericButtonStyle.GetInstance().Height,
                HorizontalLayoutGravity = LayoutGravity.Center,
                WidthMode = SizeMode.Fix,
                BorderWidth = 2,
                BorderColor = c.ColoredBorderBorder,
                Font = Fonts.BOLD.WithSize(SyviRen.Core.Values.FontDimensions.FONTSIZE_NORMAL_ROUND_BUTTON),
                CornerRadius = GenericButtonStyle.GetInstance().CornerRadius
            };
            // Text color is given for Normal and Pressed only; no other ControlElementState gets a
            // text color in this file.
            s.SetTextColorForState(c.ColoredBorderTextNormal, ControlElementState.Normal);
            s.SetTextColorForState(c.ColoredBorderTextPressed, ControlElementState.Pressed);
            return s;
        }

        /// <summary>
        /// Starts from a fresh CreateColoredBorder result rather than the cached ColoredBorder, so
        /// swapping the font here leaves the shared instance untouched.
        /// </summary>
        public static ButtonElementStyle CreateColoredBorderSemiBoldWeight()
        {
            ButtonElementStyle s = CreateColoredBorder();
            // Reads the size back from the base font so the variant differs only in weight; if
            // FONTSIZE_NORMAL_ROUND_BUTTON changes, both styles follow it.
            s.Font = Fonts.SEMIBOLD.WithSize(s.Font.FontSize);
            return s;
        }

        /// <summary>
        /// Filled button with a 1-unit border and a normal-weight font; it also takes left and
        /// right padding from GenericButtonStyle, which elsewhere only Important does.
        /// </summary>
        public static ButtonElementStyle CreateDarkBackground()
        {
            IButtonStylesColors c = ButtonStylesColors.GetInstance();
            // The label is held to one line and AdjustFontSizeToWidth lets the font be scaled to
            // fit the fixed width, with 0.75 given as the lowest factor, e.g. a size of 16 could
            // go down to 12.
            ButtonElementStyle s = new ButtonElementStyle()
            {
                Height = GenericButtonStyle.GetInstance().Height,
                WidthMode = SizeMode.Fix,
                HorizontalLayoutGravity = LayoutGravity.Center,
                BorderWidth = 1,
                Font = Fonts.NORMAL.WithSize(SyviRen.Core.Values.FontDimensions.FONTSIZE_NORMAL_ROUND_BUTTON),
                CornerRadius = GenericButtonStyle.GetInstance().CornerRadius,
                BorderColor = c.DarkBackgroundBorder,
                Lines = 1,
                LineBreak = LineBreak.WordWrap,
                PaddingLeft = GenericButtonStyle.GetInstance().PaddingLeft,
                PaddingRight = GenericButtonStyle.GetInstance().PaddingRight,
                AdjustFontSizeToWidth = true,
                MinimumScalingFactor = 0.75f
            };
            // Text and background each get their own Normal and Pressed color.
            s.SetTextColorForState(c.DarkBackgroundTextNormal, ControlElementState.Normal);
            s.SetTextColorForState(c.DarkBackgroundTextPressed, ControlElementState.Pressed);
            s.SetBackgroundColorForState(c.DarkBackgroundBackgroundNormal, ControlElementState.Normal);
            s.SetBackgroundColorForState(c.DarkBackgroundBackgroundPressed, ControlElementState.Pressed);
            return s;
        }

        /// <summary>
        /// Same geometry and bold font as CreateColoredBorder, but with DestructiveBorder and a
        /// background color per state as well as text colors.
        /// </summary>
        public static ButtonElementStyle CreateDestructive()
        {
            IButtonStylesColors c = ButtonStylesColors.GetInstance();
            ButtonElementStyle s = new ButtonElementStyle()
            {
                Height = GenericButtonStyle.GetInstance().Height,
                HorizontalLayoutGravity = LayoutGravity.Center,
                WidthMode = SizeMode.Fix,
                BorderWidth = 2,
                BorderColor = c.DestructiveBorder,
                Font = Fonts.BOLD.WithSize(SyviRen.Core.Values.FontDimensions.FONTSIZE_NORMAL_ROUND_BUTTON),
                CornerRadius = GenericButtonStyle.GetInstance().CornerRadius
            };
            s.SetTextColorForState(c.DestructiveTextNormal, ControlElementState.Normal);
            s.SetTextColorForState(c.DestructiveTextPressed, ControlElementState.Pressed);
            s.SetBackgroundColorForState(c.DestructiveBackgroundNormal, ControlElementState.Normal);
            s.SetBackgroundColorForState(c.DestructiveBackgroundPressed, ControlElementState.Pressed);
            return s;
        }

        /// <summary>
        /// Borderless button whose fill comes from GradientBackgroundGradient; BorderWidth is 0
        /// though BorderColor is set, and no background color is set.
        /// </summary>
        public static ButtonElementStyle CreateGradientBackground()
        {
            IButtonStylesColors c = ButtonStylesColors.GetInstance();
            ButtonElementStyle s = new ButtonElementStyle()
            {
                Height = GenericButtonStyle.GetInstance().Height,
                HorizontalLayoutGravity = LayoutGravity.Center,
                WidthMode = SizeMode.Fix,
                BorderWidth = 0,
                Font = Fonts.BOLD.WithSize(SyviRen.Core.Values.FontDimensions.FONTSIZE_NORMAL_ROUND_BUTTON),
                CornerRadius = GenericButtonStyle.GetInstance().CornerRadius,
                BorderColor = c.GradientBackgroundBorder,
                GradientInfo = c.GradientBackgroundGradient
            };
            // Only the text colors vary by state; the gradient is assigned once, not per state.
            s.SetTextColorForState(c.GradientBackgroundTextNormal, ControlElementState.Normal);
            s.SetTextColorForState(c.GradientBackgroundTextPressed, ControlElementState.Pressed);
            return s;
        }

        /// <summary>
        /// Fresh gradient button with the font rebuilt from BLACK at the base font's size.
        /// </summary>
        public static ButtonElementStyle CreateGradientBackgroundBlackWeight()
        {
            ButtonElementStyle s = CreateGradientBackground();
            s.Font = Fonts.BLACK.WithSize(s.Font.FontSize);
            return s;
        }

        /// <summary>
        /// Fresh gradient button with the font rebuilt from BOLD at the base font's size.
        /// </summary>
        public static ButtonElementStyle CreateGradientBackgroundBoldWeight()
        {
            ButtonElementStyle s = CreateGradientBackground();
            s.Font = Fonts.BOLD.WithSize(s.Font.FontSize);
            return s;
        }

        /// <summary>
        /// Sets only a bold font at LARGE_FONT_SIZE, right padding and text colors; unlike the
        /// other styles here it has no height, border, corner radius or layout gravity of its own.
        /// </summary>
        public static ButtonElementStyle CreateHeader()
        {
            IButtonStylesColors c = ButtonStylesColors.GetInstance();
            // OnPlatform gets the value 5 from both supplied branches and null as its third
            // argument.
            ButtonElementStyle s = new ButtonElementStyle()
            {
                Font = Fonts.BOLD.WithSize(SyviRen.Core.Values.FontDimensions.LARGE_FONT_SIZE),
                PaddingRight = DeviceUtils.OnPlatform<int>(() => 5, () => 5, null)
            };
            s.SetTextColorForState(c.HeaderTextNormal, ControlElementState.Normal);
            s.SetTextColorForState(c.HeaderTextPressed, ControlElementState.Pressed);
            return s;
        }

        /// <summary>
        /// Filled, borderless button at FONTSIZE_IMPORTANT_ROUND_BUTTON instead of the normal
        /// round-button size; it sets no WidthMode, unlike the other styles that set a height, and
        /// like DarkBackground fits its single line to the width with the 0.75 minimum factor.
        /// </summary>
        public static ButtonElementStyle CreateImportant()
        {
            IButtonStylesColors c = ButtonStylesColors.GetInstance();
            ButtonElementStyle s = new ButtonElementStyle()
            {
                Height = GenericButtonStyle.GetInstance().Height,
                HorizontalLayoutGravity = LayoutGravity.Center,
                BorderWidth = 0,
                Font = Fonts.NORMAL.WithSize(SyviRen.Core.Values.FontDimensions.FONTSIZE_IMPORTANT_ROUND_BUTTON),
                CornerRadius = GenericButtonStyle.GetInstance().CornerRadius,
                PaddingLeft = GenericButtonStyle.GetInstance().PaddingLeft,
                PaddingRight = GenericButtonStyle.GetInstance().PaddingRight,
                AdjustFontSizeToWidth = true,
                MinimumScalingFactor = 0.75f,
                Lines = 1,
                LineBreak = LineBreak.WordWrap
            };
            s.SetTextColorForState(c.ImportantTextNormal, ControlElementState.Normal);
            s.SetTextColorForState(c.ImportantTextPressed, ControlElementState.Pressed);
            s.SetBackgroundColorForState(c.ImportantBackgroundNormal, ControlElementState.Normal);
            s.SetBackgroundColorForState(c.ImportantBackgroundPressed, ControlElementState.Pressed);
            return s;
        }

        /// <summary>
        /// Filled button with a light-weight font and a 1-unit WhiteBackgroundBorder border; like
        /// DarkBackground and Destructive it sets text and background colors for both Normal and
        /// Pressed.
        /// </summary>
        public static ButtonElementStyle CreateWhiteBackground()
        {
            IButtonStylesColors c = ButtonStylesColors.GetInstance();
            ButtonElementStyle s = new ButtonElementStyle()
            {
                Height = GenericButtonStyle.GetInstance().Height,
                HorizontalLayoutGravity = LayoutGravity.Center,
                WidthMode = SizeMode.Fix,
                BorderWidth = 1,
                Font = Fonts.LIGHT.WithSize(SyviRen.Core.Values.FontDimensions.FONTSIZE_NORMAL_ROUND_BUTTON),
                CornerRadius = GenericButtonStyle.GetInstance().CornerRadius,
                BorderColor = c.WhiteBackgroundBorder
            };
            s.SetTextColorForState(c.WhiteBackgroundTextNormal, ControlElementState.Normal);
            s.SetTextColorForState(c.WhiteBackgroundTextPressed, ControlElementState.Pressed);
            s.SetBackgroundColorForState(c.WhiteBackgroundBackgroundNormal, ControlElementState.Normal);
            s.SetBackgroundColorForState(c.WhiteBackgroundBackgroundPressed, ControlElementState.Pressed);
            return s;
        }

    }
}

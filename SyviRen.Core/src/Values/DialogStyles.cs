/*
 * Computes dialog sizes and lazily builds the styles that StyledDialogBuilder's default uses.
 * StyledDialogStyles derives the dialog width from DefaultStyles.ScreenShorterSide and the image
 * side from that width. DialogStyles keeps one cached instance of each style behind a
 * null-coalescing property. Each Create method combines brand colours from DialogColors, button
 * presets from ButtonStyle and the shared dialog button margins. The cached styles capture the
 * screen size and edit-text defaults when first read, so those must be in place beforehand.
 */
using SyviRen.Core.Values.ColorGetters.Styles;
using Cyrodor.UI.Core.API.Graphic;
using Cyrodor.UI.Core.API.Property.Interface;
using Cyrodor.UI.Core.API.Style;
using Cyrodor.UI.Core.API.UIElement;
using Cyrodor.UI.Core.API.Style.Interface;
using Constants = SyviRen.Core.Constants;

namespace SyviRen.Core.Values {
    public static class StyledDialogStyles {
        /// <summary>
        /// Upper bound on dialog width, used whenever the screen minus its margins would be wider.
        /// </summary>
        public static int DefaultDialogMaxWidth => 400;
        public static int DefaultDialogSideMargin => 22;
        /// <summary>
        /// Computed on every read, so it follows ScreenShorterSide, whereas the cached dialog and
        /// image styles do not.
        /// </summary>
        public static int DefaultDialogWidth => ComputeDialogWidth(DefaultDialogSideMargin, DefaultDialogMaxWidth);
        /// <summary>
        /// Example: a 375-wide screen gives 375 - 44 = 331, and half of that, 165.5, is truncated
        /// to 165.
        /// </summary>
        public static int DefaultImageSide => (int)(DefaultDialogWidth * DefaultImageWidthPercent);
        public static float DefaultImageWidthPercent => 0.5f;

        /// <summary>
        /// The margin is subtracted once for each side, and the result is capped at the maximum. A
        /// 1024 screen gives min(980, 400) = 400, and a 375 screen gives 331. A shorter side of 0
        /// gives -44.
        /// </summary>
        public static int ComputeDialogWidth(int dialogSideMargin, int dialogMaxWidth) {
            return System.Math.Min(DefaultStyles.ScreenShorterSide - dialogSideMargin * 2, dialogMaxWidth);
        }
    }

    public static class DialogStyles {
        private static ButtonElementStyle _defaultDestructiveButtonStyle;
        private static UIElementStyle _defaultDialogStyle;
        private static UIElementStyle _defaultDismissImageStyle;
        private static ButtonElementStyle _defaultGradientButtonStyle;
        private static UIElementStyle _defaultImageStyle;
        private static TextElementStyle _defaultMessageStyle;
        private static ButtonElementStyle _defaultNormalButtonStyle;
        private static EditTextElementStyle _defaultTextInputStyle;
        private static TextElementStyle _defaultTitleStyle;

        /// <summary>
        /// Each property creates its style on first read and returns that same object afterwards,
        /// while the public Create methods build a new style on every call.
        /// </summary>
        public static ButtonElementStyle DefaultDestructiveButtonStyle => _defaultDestructiveButtonStyle ?? (_defaultDestructiveButtonStyle = CreateDefaultDestructiveButtonStyle());
        public static UIElementStyle DefaultDialogStyle => _defaultDialogStyle ?? (_defaultDialogStyle = CreateDefaultDialogStyle());
        public static UIElementStyle DefaultDismissImageStyle => _defaultDismissImageStyle ?? (_defaultDismissImageStyle = CreateDefaultDismissImageStyle());
        public static ButtonElementStyle DefaultGradientButtonStyle => _defaultGradientButtonStyle ?? (_defaultGradientButtonStyle = CreateDefaultGradientButtonStyle());
        public static UIElementStyle DefaultImageStyle => _defaultImageStyle ?? (_defaultImageStyle = CreateDefaultImageStyle());
        public static TextElementStyle DefaultMessageStyle => _defaultMessageStyle ?? (_defaultMessageStyle = CreateDefaultMessageStyle());
        public static ButtonElementStyle DefaultNormalButtonStyle => _defaultNormalButtonStyle ?? (_defaultNormalButtonStyle = CreateDefaultNormalButtonStyle());
        public static EditTextElementStyle DefaultTextInputStyle => _defaultTextInputStyle ?? (_defaultTextInputStyle = CreateDefaultTextInputStyle());
        public static TextElementStyle DefaultTitleStyle => _defaultTitleStyle ?? (_defaultTitleStyle = CreateDefaultTitleStyle());

        public static ButtonElementStyle CreateDefaultDestructiveButtonStyle() {
            // Starts from ButtonStyle's destructive preset, then adds the shared dialog margins
            // and full width.
            var style = ButtonStyle.CreateDestructive();
            ApplyDialogButtonStyle(style);

            return style;
        }

        public static UIElementStyle CreateDefaultDialogStyle() {
            var colors = DialogColors.GetInstance();
            // Width is read from StyledDialogStyles only when this style is built, so a later
            // screen-size change does not resize the cached dialog style.
            var style = new UIElementStyle()
            {
                HeightMode = SizeMode.Wrap,
                Width = StyledDialogStyles.DefaultDialogWidth,
                BackgroundColor = colors.Background,
                CornerRadius = 16f,
                PaddingBottom = 30,
                VerticalLayoutGravity = LayoutGravity.Center,
                HorizontalLayoutGravity = LayoutGravity.Center
            };
            return style;
        }

        public static UIElementStyle CreateDefaultDismissImageStyle() {
            var style = new UIElementStyle()
            {
                Width = 20,
                Height = 20
            };
            return style;
        }

        public static ButtonElementStyle CreateDefaultGradientButtonStyle() {
            // This style is installed as the important button in the default dialog style.
            var style = ButtonStyle.CreateGradientBackgroundBoldWeight();
            ApplyDialogButtonStyle(style);

            return style;
        }

        public static UIElementStyle CreateDefaultImageStyle() {
            // The image is square, with each side half the dialog width.
            var imageSide = StyledDialogStyles.DefaultImageSide;
            var style = new UIElementStyle()
            {
                Width = imageSide,
                Height = imageSide
            };
            return style;
        }

        public static TextElementStyle CreateDefaultMessageStyle() {
            var colors = DialogColors.GetInstance();
            // Message text wraps by word and may also shrink to 0.75 of its font size to fit the
            // width.
            var style = new TextElementStyle
            {
                HeightMode = SizeMode.Wrap,
                WidthMode = SizeMode.MatchParent,
                TextColor = colors.MessageText,
                AdjustFontSizeToWidth = true,
                MinimumScalingFactor = 0.75f,
                LineBreak = LineBreak.WordWrap,
                Font = Fonts.NORMAL.WithSize(FontDimensions.LARGE_FONT_SIZE),
                TextAlignment = TextAlignment.Center,
                PaddingBottom = 10,
                PaddingRight = 30,
                PaddingLeft = 30
            };
            return style;
        }

        public static ButtonElementStyle CreateDefaultNormalButtonStyle() {
            var colors = DialogColors.GetInstance();
            // The colored-border preset's text colour is replaced with the dialog's brand colour
            // before the shared margins are applied.
            var style = ButtonStyle.CreateColoredBorderSemiBoldWeight();
            style.TextColor = colors.NormalButtonText;
            ApplyDialogButtonStyle(style);

            return style;
        }

        public static EditTextElementStyle CreateDefaultTextInputStyle() {
            // Copies the app-wide edit-text defaults set by
            // DefaultStyles.ApplyDefaultEditTextStyle, but sets its own 1-wide black border, full
            // width and 35 side margins. If those defaults have not been applied yet, it copies
            // whatever EditTextElement.Style holds.
            var style = new EditTextElementStyle
            {
                HeightMode = EditTextElement.Style.HeightMode,
                WidthMode = SizeMode.MatchParent,
                TextColor = EditTextElement.Style.TextColor,
                HintColor = EditTextElement.Style.HintColor,
                Font = EditTextElement.Style.Font,
                BorderColor = Color.BLACK,
                BorderWidth = 1,
                BackgroundColor = EditTextElement.Style.BackgroundColor,
                MaxCharacter = EditTextElement.Style.MaxCharacter,
                KeyboardType = EditTextElement.Style.KeyboardType,
                KeyboardAppearance = EditTextElement.Style.KeyboardAppearance,
                TextAlignment = EditTextElement.Style.TextAlignment,
                MarginRight = 35,
                MarginLeft = 35,
                PaddingLeft = EditTextElement.Style.PaddingLeft,
                PaddingRight = EditTextElement.Style.PaddingRight,
                PaddingTop = EditTextElement.Style.PaddingTop,
                PaddingBottom = EditTextElement.Style.PaddingBottom
            };
            return style;
        }

        public static TextElementStyle CreateDefaultTitleStyle() {
            var colors = DialogColors.GetInstance();
            // The title uses Fonts.BLACK at the extra-large size and, when too wide, scales down
            // to no less than 0.75 of that size.
            var style = new TextElementStyle()
            {
                HeightMode = SizeMode.Wrap,
                WidthMode = SizeMode.MatchParent,
                TextColor = colors.TitleText,
                PaddingRight = 30,
                PaddingLeft = 30,
                AdjustFontSizeToWidth = true,
                MinimumScalingFactor = 0.75f,
                LineBreak = LineBreak.WordWrap,
                TextAlignment = TextAlignment.Center,
                Font = Fonts.BLACK.WithSize(FontDimensions.XLARGE_FONT_SIZE)
            };
            return style;
        }

        /// <summary>
        /// Shared by all three dialog button styles: a margin of 25 on each side and full width.
        /// </summary>
        private static void ApplyDialogButtonStyle(ButtonElementStyle buttonStyle) {
            buttonStyle.MarginLeft = 25;
            buttonStyle.MarginRight = 25;
            buttonStyle.WidthMode = SizeMode.MatchParent;
        }

        /// <summary>
        /// Unlike the styles above, this is a plain static field, set during type initialisation
        /// rather than on first read.
        /// </summary>
        public static Cyrodor.UI.Core.API.UIElement.Image DefaultDismissImage = Cyrodor.UI.Core.API.UIElement.Image.FromResource(Constants.Images.ClosePopup);
    }
}

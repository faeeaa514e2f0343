/*
 * Writes app-wide defaults into the UI framework's static per-element styles for buttons, edit
 * texts, scroll views, text and toggles, and into StyledDialogBuilder's default. Apply runs the
 * five element setters in turn, taking colours from the brand-chosen getters and sizes from
 * GenericButtonStyle and the dimension classes. The screen side properties are plain settable
 * values that other style code reads, such as the dialog width and the login container. They need
 * to be set before those styles are first built. Dialog defaults are installed separately by
 * ApplyDefaultStyledDialogStyle.
 */
using SyviRen.Core.Settings;
using SyviRen.Core.Values.StyleGetters.Component;
using Cyrodor.UI.Core.API.Dialog;
using Cyrodor.UI.Core.API.Graphic;
using Cyrodor.UI.Core.API.Property.Interface;
using Cyrodor.UI.Core.API.Style;
using Cyrodor.UI.Core.API.UIElement;
using Cyrodor.UI.Core.API.UIElement.Container;
using Cyrodor.UI.Core.API.UIElement.Component;
using Cyrodor.UI.Core.API.Style.Interface;
using SyviRen.Core.Values.ColorGetters.Styles;

namespace SyviRen.Core.Values {
    public static class DefaultStyles {
        /// <summary>
        /// Stored here for other code to read; nothing in this class reads either side.
        /// </summary>
        public static int ScreenLongerSide { get; set; }
        public static int ScreenShorterSide { get; set; }

        /// <summary>
        /// DialogStyles.CreateDefaultTextInputStyle copies values from EditTextElement.Style, so
        /// Apply should run before that dialog style is first read.
        /// </summary>
        public static void Apply() {
            ApplyDefaultButtonStyle();
            ApplyDefaultEditTextStyle();
            ApplyDefaultScrollElementStyle();
            ApplyDefaultTextStyle();
            ApplyDefaultToggleStyle();
        }

        /// <summary>
        /// Reading each DialogStyles property creates and caches that style. This fixes the dialog
        /// width from ScreenShorterSide as it stands now, and the text input style copies the
        /// edit-text defaults at this moment.
        /// </summary>
        public static void ApplyDefaultStyledDialogStyle() {
            StyledDialogBuilder.DefaultStyle = new StyledDialogStyle
            {
                DialogStyle = DialogStyles.DefaultDialogStyle,
                ImageStyle = DialogStyles.DefaultImageStyle,
                DismissImage = DialogStyles.DefaultDismissImage,
                DismissImageStyle = DialogStyles.DefaultDismissImageStyle,
                MessageStyle = DialogStyles.DefaultMessageStyle,
                TitleStyle = DialogStyles.DefaultTitleStyle,
                TextInputStyle = DialogStyles.DefaultTextInputStyle,
                NormalButtonStyle = DialogStyles.DefaultNormalButtonStyle,
                ImportantButtonStyle = DialogStyles.DefaultGradientButtonStyle,
                DestructiveButtonStyle = DialogStyles.DefaultDestructiveButtonStyle
            };
        }

        private static void ApplyDefaultButtonStyle() {
            // Colours depend on the brand, and GenericButtonStyle supplies the sizes. For example,
            // a Sk phone gets height 45 and radius 5, while a Sellezo phone gets height 45 and
            // radius 23.
            var colors = ButtonStylesColors.GetInstance();
            ButtonElement.Style.Height = GenericButtonStyle.GetInstance().Height;
            ButtonElement.Style.HorizontalLayoutGravity = LayoutGravity.Center;
            ButtonElement.Style.BorderWidth = 1;
            ButtonElement.Style.Lines = 1;
            ButtonElement.Style.LineBreak = LineBreak.WordWrap;
            ButtonElement.Style.Font = Fonts.LIGHT.WithSize(FontDimensions.FONTSIZE_NORMAL_ROUND_BUTTON);
            ButtonElement.Style.CornerRadius = GenericButtonStyle.GetInstance().CornerRadius;
            // Text and background colours are set for both the Normal and Pressed states, each
            // taken from the brand's button colours.
            ButtonElement.Style.SetTextColorForState(colors.DefaultTextNormal, ControlElementState.Normal);
            ButtonElement.Style.SetTextColorForState(colors.DefaultTextPressed, ControlElementState.Pressed);
            ButtonElement.Style.SetBackgroundColorForState(colors.DefaultBackgroundNormal, ControlElementState.Normal);
            ButtonElement.Style.SetBackgroundColorForState(colors.DefaultBackgroundPressed, ControlElementState.Pressed);
            ButtonElement.Style.PaddingLeft = GenericButtonStyle.GetInstance().PaddingLeft;
            ButtonElement.Style.PaddingRight = GenericButtonStyle.GetInstance().PaddingRight;
            // Text too wide for the button is scaled down, but never below 0.75 of its font size.
            ButtonElement.Style.AdjustFontSizeToWidth = true;
            ButtonElement.Style.MinimumScalingFactor = 0.75f;
        }

        private static void ApplyDefaultEditTextStyle() {
            var colors = EditTextStylesColors.GetInstance();
            EditTextElement.Style.HeightMode = SizeMode.Wrap;
            EditTextElement.Style.KeyboardType = KeyboardType.Text;
            EditTextElement.Style.BorderColor = colors.DefaultBorder;
            EditTextElement.Style.BackgroundColor = colors.DefaultBackground;
            EditTextElement.Style.TextColor = colors.DefaultText;
            EditTextElement.Style.HintColor = colors.DefaultHint;
            EditTextElement.Style.Font = Fonts.NORMAL.WithSize(FontDimensions.XLARGE_FONT_SIZE);
            // Input is capped at 120 characters, and the dialog text input copies this limit.
            EditTextElement.Style.MaxCharacter = 120;
            EditTextElement.Style.TextAlignment = TextAlignment.Left;
            EditTextElement.Style.PaddingLeft = PaddingDimensions.SIDE_PADDING;
            EditTextElement.Style.PaddingRight = PaddingDimensions.SIDE_PADDING;
            EditTextElement.Style.PaddingTop = PaddingDimensions.TOP_PADDING;
            EditTextElement.Style.PaddingBottom = PaddingDimensions.BOTTOM_PADDING;
        }

        private static void ApplyDefaultScrollElementStyle() {
            ScrollElement.Style.HeightMode = SizeMode.MatchParent;
            ScrollElement.Style.WidthMode = SizeMode.MatchParent;
            ScrollElement.Style.HideScrollBar = true;
        }

        private static void ApplyDefaultTextStyle() {
            var colors = TextStylesColors.GetInstance();
            TextElement.Style.TextColor = colors.DefaultText;
            TextElement.Style.Font = Fonts.LIGHT.WithSize(FontDimensions.LARGE_FONT_SIZE);
            TextElement.Style.TextAlignment = TextAlignment.Center;
        }

        private static void ApplyDefaultToggleStyle() {
            ToggleDescriptionComponent.DescriptionStyle.Font = Fonts.THIN.WithSize(FontDimensions.MEDIUM_FONT_SIZE);
            ToggleDescriptionComponent.DescriptionStyle.LineBreak = LineBreak.WordWrap;
            ToggleDescriptionComponent.TitleStyle.Font = Fonts.NORMAL.WithSize(FontDimensions.LARGE_FONT_SIZE);
            // Sets a framework-wide default here too: every UIElementAbsoluteContainer gets full
            // width and a height of 80.
            UIElementAbsoluteContainer.Style.WidthMode = SizeMode.MatchParent;
            UIElementAbsoluteContainer.Style.Height = 80;
        }

        private static void ApplyDialogButtonStyle(ButtonElementStyle buttonStyle) {
            buttonStyle.MarginLeft = 25;
            buttonStyle.MarginRight = 25;
            buttonStyle.WidthMode = SizeMode.MatchParent;
        }
    }
}

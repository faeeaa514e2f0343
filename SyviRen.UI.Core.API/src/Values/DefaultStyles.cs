/*
 * Writes app-wide defaults into the static Style objects of the framework's button, edit text,
 * scroll, text, toggle and constraint container types. It also holds the screen side lengths that
 * other style code, such as ContainerStyle, reads. Apply runs the five setters, and these read
 * brand getters that cache on first use, so AppType.Brand should be final before Apply is called.
 */
using SyviRen.UI.Core.API.Values.ColorGetters.Styles;
using Cyrodor.UI.Core.API.Property.Interface;
using Cyrodor.UI.Core.API.Style.Interface;
using Cyrodor.UI.Core.API.UIElement;
using Cyrodor.UI.Core.API.UIElement.Component;
using Cyrodor.UI.Core.API.UIElement.Container;

namespace SyviRen.UI.Core.API.Values
{
	public static class DefaultStyles
	{
		/// <summary>
		/// These are plain static properties with no checks; ScreenShorterSide must be positive
		/// before ContainerStyle.LoginMainContainer is first read, or that style stays empty.
		/// </summary>
		public static int ScreenLongerSide
		{
			get;
			set;
		}

		public static int ScreenShorterSide
		{
			get;
			set;
		}

		/// <summary>
		/// The five setters write to separate element types, so their order does not change the
		/// result; calling Apply again just assigns the values again.
		/// </summary>
		public static void Apply()
		{
			ApplyDefaultButtonStyle();
			ApplyDefaultEditTextStyle();
			ApplyDefaultScrollElementStyle();
			ApplyDefaultTextStyle();
			ApplyDefaultToggleStyle();
		}

		private static void ApplyDefaultButtonStyle()
		{
			IButtonStylesColors buttonStylesColors = ButtonStylesColors.GetInstance();

			// Height, corner radius and side paddings come from the brand's GenericButtonStyle. On
			// a phone that gives height 45 with radius 23 for DORRINOR, and height 45 with radius
			// 5 for other brands; its top and bottom padding are not used here.
			ButtonElement.Style.Height = API.Values.StyleGetters.Component.GenericButtonStyle
				.GetInstance().Height;
			ButtonElement.Style.HorizontalLayoutGravity = LayoutGravity.CENTER;
			ButtonElement.Style.BorderWidth = 1;
			ButtonElement.Style.Lines = 1;
			ButtonElement.Style.LineBreak = LineBreak.ANY_PLACE;
			ButtonElement.Style.Font = Fonts.LIGHT.WithSize(FontDimensions.FONTSIZE_NORMAL_ROUND_BUTTON);
			ButtonElement.Style.CornerRadius = API.Values.StyleGetters.Component.GenericButtonStyle
				.GetInstance().CornerRadius;
			ButtonElement.Style.SetTextColorForState(buttonStylesColors.DefaultTextNormal,
				ControlElementState.NORMAL);
			ButtonElement.Style.SetTextColorForState(buttonStylesColors.DefaultTextPressed,
				ControlElementState.PRESSED);
			ButtonElement.Style.SetBackgroundColorForState(buttonStylesColors.DefaultBackgroundNormal,
				ControlElementState.NORMAL);
			ButtonElement.Style.SetBackgroundColorForState(buttonStylesColors.DefaultBackgroundPressed,
				ControlElementState.PRESSED);
			ButtonElement.Style.PaddingLeft = API.Values.StyleGetters.Component.GenericButtonStyle
				.GetInstance().PaddingLeft;
			ButtonElement.Style.PaddingRight = API.Values.StyleGetters.Component.GenericButtonStyle
				.GetInstance().PaddingRight;
			// Font size adjustment to width is enabled, bounded by a minimum scaling factor of
			// 0.75, and the text is kept to one line.
			ButtonElement.Style.AdjustFontSizeToWidth = true;
			ButtonElement.Style.MinimumScalingFactor = 0.75f;
		}

		private static void ApplyDefaultEditTextStyle()
		{
			IEditTextStylesColors editTextStylesColors = EditTextStylesColors.GetInstance();

			EditTextElement.Style.HeightMode = SizeMode.DP;
			EditTextElement.Style.KeyboardType = KeyboardType.DEFAULT;
			EditTextElement.Style.BorderColor = editTextStylesColors.DefaultBorder;
			EditTextElement.Style.BackgroundColor = editTextStylesColors.DefaultBackground;
			EditTextElement.Style.TextColor = editTextStylesColors.DefaultText;
			EditTextElement.Style.HintColor = editTextStylesColors.DefaultHint;
			EditTextElement.Style.Font = Fonts.NORMAL.WithSize(FontDimensions.XLARGE_FONT_SIZE);
			// Every edit field defaults to 120 characters at most, so a field that needs longer
			// input needs its own MaxCharacter.
			EditTextElement.Style.MaxCharacter = 120;
			EditTextElement.Style.TextAlignment = TextAlignment.TOP_LEFT;
			EditTextElement.Style.PaddingLeft = PaddingDimensions.SIDE_PADDING;
			EditTextElement.Style.PaddingRight = PaddingDimensions.SIDE_PADDING;
			EditTextElement.Style.PaddingTop = PaddingDimensions.TOP_PADDING;
			EditTextElement.Style.PaddingBottom = PaddingDimensions.BOTTOM_PADDING;
		}

		private static void ApplyDefaultScrollElementStyle()
		{
			ScrollElement.Style.HeightMode = SizeMode.FILL_PARENT;
			ScrollElement.Style.WidthMode = SizeMode.FILL_PARENT;
			ScrollElement.Style.HideScrollBar = true;
		}

		private static void ApplyDefaultTextStyle()
		{
			ITextStylesColors textStylesColors = TextStylesColors.GetInstance();

			TextElement.Style.TextColor = textStylesColors.DefaultText;
			TextElement.Style.Font = Fonts.LIGHT.WithSize(FontDimensions.LARGE_FONT_SIZE);
			TextElement.Style.TextAlignment = TextAlignment.VERTICAL_CENTER;
		}

		private static void ApplyDefaultToggleStyle()
		{
			ToggleDescriptionComponent.DescriptionStyle.Font =
				Fonts.THIN.WithSize(FontDimensions.MEDIUM_FONT_SIZE);
			ToggleDescriptionComponent.DescriptionStyle.LineBreak = LineBreak.ANY_PLACE;
			ToggleDescriptionComponent.TitleStyle.Font = Fonts.NORMAL.WithSize(FontDimensions.LARGE_FONT_SIZE);
			// These two lines change the defaults of every ConstraintContainer, not only those in
			// toggle components: full parent width and a height of 80.
			ConstraintContainer.Style.WidthMode = SizeMode.FILL_PARENT;
			ConstraintContainer.Style.Height = 80;
		}
	}
}

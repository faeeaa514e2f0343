/*
 * Supplies the text input style for the login screen, built once on first use and shared after
 * that.
 */
using SyviRen.Core.Settings;
using SyviRen.Core.Values.ColorGetters.Styles;
using Cyrodor.UI.Core.API.Style;
using Cyrodor.UI.Core.API.Style.Interface;
using Cyrodor.UI.Core.API.Property.Interface;

namespace SyviRen.Core.Values
{
    public static class EditTextStyle
    {

        private static EditTextElementStyle _loginInput;
        /// <summary>
        /// The first read builds the style and keeps it; CreateLoginInput is private, so every
        /// caller gets this one shared instance.
        /// </summary>
        public static EditTextElementStyle LoginInput { get => _loginInput ?? (_loginInput = CreateLoginInput()); }

        private static EditTextElementStyle CreateLoginInput()
        {
            // isFreeFm is true only for the SELLEZO brand, which picks NORMAL weight instead of
            // SEMIBOLD; the brand is read once, at the first read of LoginInput.
            bool isFreeFm = AppType.Brand == Communication.Galaxie.AppBrand.SELLEZO;
            IEditTextStylesColors c = SyviRen.Core.Values.ColorGetters.Styles.EditTextStylesColors.GetInstance();
            // MaxCharacter caps input at 120 characters, and the paddings come from the Dimensions
            // constants, equal on each pair of opposite sides.
            return new EditTextElementStyle
            {
                Font = (isFreeFm ? Fonts.NORMAL : Fonts.SEMIBOLD).WithSize(SyviRen.Core.Values.FontDimensions.LARGE_FONT_SIZE),
                BorderWidth = 1,
                BorderColor = c.LoginBorder,
                BackgroundColor = c.LoginBackground,
                HeightMode = SizeMode.Fix,
                KeyboardType = KeyboardType.Text,
                HintColor = c.LoginHint,
                TextColor = c.LoginText,
                MaxCharacter = 120,
                TextAlignment = TextAlignment.Left,
                PaddingLeft = Dimensions.EDIT_TEXT_PADDING_HORIZONTAL,
                PaddingRight = Dimensions.EDIT_TEXT_PADDING_HORIZONTAL,
                PaddingTop = Dimensions.EDIT_TEXT_PADDING_VERTICAL,
                PaddingBottom = Dimensions.EDIT_TEXT_PADDING_VERTICAL,
            };
        }
    }
}

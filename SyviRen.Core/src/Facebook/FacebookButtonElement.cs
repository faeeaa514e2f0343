/*
 * Configures a Facebook-styled image-and-text button entirely in its constructor: icon, white text
 * for normal and pressed states, the shared generic corner radius and a Facebook background, with
 * font weight and side padding chosen by brand.
 */
using SyviRen.Core.Constants;
using SyviRen.Core.Settings;
using SyviRen.Core.Values;
using SyviRen.Core.Values.StyleGetters.Component;
using Cyrodor.UI.Core.API.UIElement;

namespace SyviRen.Core.Facebook
{
    public class FacebookButtonElement : ImageTextButtonElement
    {
        public FacebookButtonElement()
        {
            var isCyrodorBrand = AppType.Brand == Communication.Galaxie.AppBrand.Cyrodor;

            Image = Images.FbIcon;
            SetTextColorForState(Colors.WhiteColor, ControlElementState.Normal);
            SetTextColorForState(Colors.WhitePressedColor, ControlElementState.Pressed);
            Font = (isCyrodorBrand ? Fonts.NORMAL : Fonts.SEMIBOLD)
                .WithSize(FontDimensions.FONTSIZE_NORMAL_ROUND_BUTTON);
            CornerRadius = GenericButtonStyle.GetInstance().CornerRadius;
            // The Cyrodor brand gets 40 units of side padding and the normal font; every other
            // brand gets 20 and semibold.
            PaddingLeft = isCyrodorBrand ? 40 : 20;
            PaddingRight = isCyrodorBrand ? 40 : 20;
            PaddingImageText = 10;
            BackgroundColor = Colors.FacebookColor;
            AdjustFontSizeToWidth = true;
            // Text may shrink to fit the button width, but only down to a scaling factor of 0.75.
            MinimumScalingFactor = 0.75f;
        }
    }
}

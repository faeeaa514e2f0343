/*
 * Sets up, in its constructor alone, a Facebook-coloured button with an icon, white text for
 * normal and pressed states, the shared button corner radius, and font and side padding that
 * depend on the brand.
 */
using Communication.Galaxie;
using SyviRen.UI.Core.API.Values;
using Cyrodor.UI.Core.API.UIElement;
using Cyrodor.UI.Core.API.Model;
using SyviRen.UI.Core.API.Values.StyleGetters.Component;

namespace SyviRen.UI.Core.API.Facebook
{
    public class FacebookButtonElement : ImageTextButtonElement
    {
        public FacebookButtonElement()
        {
            // Computed once so the font weight and both side paddings follow the same brand check.
            var barTheme = AppType.Brand == AppBrand.BusBar;

            this.Image = Images.FbIcon;
            this.SetTextColorForState(Colors.WhiteColor, ControlElementState.NORMAL);
            this.SetTextColorForState(Colors.WhitePressedColor, ControlElementState.PRESSED);
            this.Font = (barTheme ? Fonts.NORMAL : Fonts.SEMIBOLD).WithSize(FontDimensions.FONTSIZE_NORMAL_ROUND_BUTTON);

            this.CornerRadius = GenericButtonStyle.GetInstance().CornerRadius;

            // BusBar gets 40 on each side; every other brand gets 20.
            this.PaddingLeft = barTheme ? 40 : 20;
            this.PaddingRight = barTheme ? 40 : 20;

            this.PaddingImageText = 10;

            this.BackgroundColor = Colors.FacebookColor;

            this.AdjustFontSizeToWidth = true;
            // Text may shrink to fit the width, but never below 75 percent of its set font size.
            this.MinimumScalingFactor = 0.75f;
        }
    }
}

/*
 * Provides shared text styles and text attributes, each built on first read by a private Create
 * method, stored in a field and returned as the same instance from then on. Colors come from
 * TextStylesColors, except for the underlined text, which takes SubscriptionColors.PrivacyButton;
 * fonts come from Fonts at the sizes given.
 */
using SyviRen.Core.Values.ColorGetters.Styles;
using Cyrodor.UI.Core.API.Component;
using Cyrodor.UI.Core.API.Style;
using Cyrodor.UI.Core.API.Style.Interface;
using Cyrodor.UI.Core.API.Property.Interface;
using SyviRen.Core.Settings;
using SyviRen.Core.Values.ColorGetters;

namespace SyviRen.Core.Values
{
    public static class TextStyle
    {
        /// <summary>
        /// Null until the matching property is first read; since the Create methods are private, a
        /// change to a returned style reaches every user of that property.
        /// </summary>
        private static TextElementStyle _blueTitle;
        private static TextElementStyle _boldAttributedText;
        private static TextElementStyle _boldText;
        private static TextAttributes _linkStyleText;
        private static TextAttributes _underlinedText;
        public static TextElementStyle BlueTitle { get => _blueTitle ?? (_blueTitle = CreateBlueTitle()); }
        public static TextElementStyle BoldAttributedText { get => _boldAttributedText ?? (_boldAttributedText = CreateBoldAttributedText()); }
        public static TextElementStyle BoldText { get => _boldText ?? (_boldText = CreateBoldText()); }
        public static TextAttributes LinkStyleText { get => _linkStyleText ?? (_linkStyleText = CreateLinkStyleText()); }
        public static TextAttributes UnderlinedText { get => _underlinedText ?? (_underlinedText = CreateUnderlineText()); }

        /// <summary>
        /// BlueTitle and BoldText share a bold LARGE_FONT_SIZE font and centered text and differ
        /// only in color; BoldAttributedText uses the same font but sets no alignment.
        /// </summary>
        private static TextElementStyle CreateBlueTitle()
        {
            ITextStylesColors c = SyviRen.Core.Values.ColorGetters.Styles.TextStylesColors.GetInstance();
            return new TextElementStyle
            {
                TextColor = c.BlueTitleText,
                Font = Fonts.BOLD.WithSize(SyviRen.Core.Values.FontDimensions.LARGE_FONT_SIZE),
                TextAlignment = TextAlignment.Center
            };
        }

        private static TextElementStyle CreateBoldAttributedText()
        {
            ITextStylesColors c = SyviRen.Core.Values.ColorGetters.Styles.TextStylesColors.GetInstance();
            return new TextElementStyle
            {
                TextColor = c.BoldAttributedText,
                Font = Fonts.BOLD.WithSize(SyviRen.Core.Values.FontDimensions.LARGE_FONT_SIZE),
            };
        }

        private static TextElementStyle CreateBoldText()
        {
            ITextStylesColors c = SyviRen.Core.Values.ColorGetters.Styles.TextStylesColors.GetInstance();
            return new TextElementStyle
            {
                TextColor = c.BoldText,
                Font = Fonts.BOLD.WithSize(SyviRen.Core.Values.FontDimensions.LARGE_FONT_SIZE),
                TextAlignment = TextAlignment.Center
            };
        }

        /// <summary>
        /// Returns TextAttributes rather than a whole element style; isFreeFM is true only for
        /// SELLEZO, which gets BOLD, while other brands get ITALIC_BOLD, both at LARGE_FONT_SIZE
        /// and underlined.
        /// </summary>
        private static TextAttributes CreateLinkStyleText()
        {
            bool isFreeFM = AppType.Brand == Communication.Galaxie.AppBrand.SELLEZO;
            ITextStylesColors c = SyviRen.Core.Values.ColorGetters.Styles.TextStylesColors.GetInstance();
            return new TextAttributes
            {
                TextColor = c.LinkStyleText,
                Font = (isFreeFM ? Fonts.BOLD : Fonts.ITALIC_BOLD).WithSize(SyviRen.Core.Values.FontDimensions.LARGE_FONT_SIZE),
                IsUnderline = true
            };
        }

        /// <summary>
        /// Underlined semibold text at SMALL_FONT_SIZE, the one style here that takes its color
        /// from SubscriptionColors rather than TextStylesColors.
        /// </summary>
        private static TextAttributes CreateUnderlineText()
        {
            ISubscriptionColors c = SubscriptionColors.GetInstance();
            return new TextAttributes
            {
                IsUnderline = true,
                Font = Fonts.SEMIBOLD.WithSize(SyviRen.Core.Values.FontDimensions.SMALL_FONT_SIZE),
                TextColor = c.PrivacyButton
            };
        }
    }

}

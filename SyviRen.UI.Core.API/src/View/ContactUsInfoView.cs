/*
 * Builds a scrollable contact screen with two sections, a help-center link and mail instructions,
 * followed by a footer with a privacy address styled as a link. CreateUIElements assembles the
 * element tree top-down: the view holds a vertical scroll element, which holds one vertical stack,
 * which holds the sections in display order. Colors come from one shared getter instance fetched
 * at the start and reused for every text element. The link and the footer are kept in public
 * properties, so they can be reached after the build has run; both are null before
 * CreateUIElements is called.
 */
using SyviRen.UI.Core.API.Controller;
using SyviRen.UI.Core.API.Values;
using SyviRen.UI.Core.API.Values.ColorGetters;
using Cyrodor.UI.Core.API.UIElement;
using Cyrodor.UI.Core.API.UIElement.Container;
using Cyrodor.UI.Core.API.View;
using SyviRen.UI.Core.Resources;
using Cyrodor.UI.Core.API.Utils;
using Cyrodor.UI.Core.API.Style.Interface;
using System.Globalization;
using Cyrodor.UI.Core.API.Component;
using Cyrodor.UI.Core.API.Extension;

namespace SyviRen.UI.Core.API.View
{
    public class ContactUsInfoView : BaseView, IContactUsInfoView
    {
        public ITextElement ContactUsLink { get; private set; }
        public ITextElement FooterView { get; private set; }

        protected override void CreateUIElements()
        {
            IContactUsInfoColors colors = ContactUsInfoColors.GetInstance();

            View.BackgroundColor = colors.Background;

            VerticalScrollElement scrollContainer = new VerticalScrollElement
            {
                WidthMode = Property.Interface.SizeMode.MATCH_PARENT,
                HeightMode = Property.Interface.SizeMode.MATCH_PARENT,
            };

            UIElementStackContainer mainContainer = new UIElementStackContainer
            {
                Orientation = Property.Interface.Orientation.VERTICAL,
                Distribution = Property.Interface.Distribution.WEIGHT,
                WidthMode = Property.Interface.SizeMode.MATCH_PARENT,
                HorizontalLayoutGravity = Property.Interface.LayoutGravity.CENTER_HORIZONTAL,
                PaddingTop = PaddingDimensions.TOP_PADDING,
                PaddingBottom = PaddingDimensions.BOTTOM_PADDING,
                PaddingLeft = PaddingDimensions.LOGIN_SIDE_PADDING,
                PaddingRight = PaddingDimensions.LOGIN_SIDE_PADDING,
            };

            // On tablets the stack stops stretching to the parent and gets a fixed width, a
            // fraction of the screen's shorter side; the cast truncates, so a shorter side of 800
            // with a fraction of 0.6 gives 480.
            if (DeviceUtils.IsTablet)
            {
                mainContainer.WidthMode = Property.Interface.SizeMode.EXACT;
                mainContainer.Width = (int)(DefaultStyles.ScreenShorterSide * Dimensions.TABLET_VIEW_PERCENT);
            }

            // Only one of the two actions runs, chosen by platform: under the first the stack's
            // height follows its content, under the second it fills the scroll element.
            DeviceUtils.OnPlatform(() => mainContainer.HeightMode = Property.Interface.SizeMode.WRAP_CONTENT,
                                   () => mainContainer.HeightMode = Property.Interface.SizeMode.MATCH_PARENT);

            View.AddChild(scrollContainer);

            scrollContainer.AddChild(mainContainer);

            // An empty element of zero height is added before the sections; a matching one is
            // added after the footer, so the content sits between two identical bracketing
            // children.
            mainContainer.AddChild(new UIElement.UIElement { Height = 0 });

            UIElementStackContainer contactUsViaContainer = new UIElementStackContainer
            {
                WidthMode = Property.Interface.SizeMode.MATCH_PARENT,
                HorizontalLayoutGravity = Property.Interface.LayoutGravity.CENTER_HORIZONTAL,
            };

            mainContainer.AddChild(contactUsViaContainer);

            ITextElement contactUsViaLabel = new TextElement
            {
                Font = Fonts.BOLD.WithSize(DeviceUtils.IsTablet ? FontDimensions.XXLARGE_FONT_SIZE : FontDimensions.LARGE_FONT_SIZE),
                Text = Strings.ContactUsVia,
                HorizontalLayoutGravity = Property.Interface.LayoutGravity.CENTER_HORIZONTAL,
                TextColor = colors.Text,
                WidthMode = Property.Interface.SizeMode.MATCH_PARENT,
                MarginBottom = MarginDimensions.SMALL_MARGIN,
            };

            contactUsViaContainer.AddChild(contactUsViaLabel);

            ContactUsLink = new TextElement
            {
                HorizontalLayoutGravity = Property.Interface.LayoutGravity.CENTER_HORIZONTAL,
                TextColor = colors.Text,
                WidthMode = Property.Interface.SizeMode.MATCH_PARENT,
                TextAlignment = TextAlignment.CENTER,
            };

            contactUsViaContainer.AddChild(ContactUsLink);

            // The whole help-center string carries the link style, so the entire text element
            // reads as one link rather than containing a link inside plain text.
            AttributedText attributedTextArguments = new AttributedText(Strings.ContactOnlineHelpCenter, TextStyle.LinkStyleText);
            ContactUsLink.AttributedText = attributedTextArguments;

            UIElementStackContainer connectContainer = new UIElementStackContainer
            {
                WidthMode = Property.Interface.SizeMode.MATCH_PARENT,
                HorizontalLayoutGravity = Property.Interface.LayoutGravity.CENTER_HORIZONTAL,
                MarginTop = MarginDimensions.SMALL_MARGIN,
                MarginBottom = MarginDimensions.SMALL_MARGIN,
            };

            mainContainer.AddChild(connectContainer);

            ITextElement contactUsByMail = new TextElement
            {
                WidthMode = Property.Interface.SizeMode.MATCH_PARENT,
                Font = Fonts.BOLD.WithSize(DeviceUtils.IsTablet ? FontDimensions.XXLARGE_FONT_SIZE : FontDimensions.LARGE_FONT_SIZE),
                Text = Strings.ContactUsByMailTitle,
                HorizontalLayoutGravity = Property.Interface.LayoutGravity.CENTER_HORIZONTAL,
                TextColor = colors.Text,
                MarginBottom = MarginDimensions.SMALL_MARGIN,
            };

            connectContainer.AddChild(contactUsByMail);

            // The mail explanation uses normal weight at the large size on every device, unlike
            // the titles, which grow on tablets.
            ITextElement mailExplanation = new TextElement
            {
                WidthMode = Property.Interface.SizeMode.MATCH_PARENT,
                HorizontalLayoutGravity = Property.Interface.LayoutGravity.CENTER_HORIZONTAL,
                TextAlignment = TextAlignment.CENTER,
                Font = Fonts.NORMAL.WithSize(FontDimensions.LARGE_FONT_SIZE),
                TextColor = colors.Text,
            };
            TextAttributes textAttributes = new TextAttributes
            {
                TextColor = colors.Text,
                Font = Fonts.BOLD.WithSize(FontDimensions.LARGE_FONT_SIZE),
            };
            // The base string is drawn in the normal font, and each of the two listed substrings
            // gets the bold attributes; the bold text has the same color as the rest, so only
            // weight sets it apart.
            mailExplanation.AttributedText = mailExplanation.MakeAttributedText(Strings.ContactUsMailAddresses,
                                                                   new string[] {
                                                                       Strings.ContactUsMailAddressesBold1,
                                                                       Strings.ContactUsMailAddressesBold2
                                                                   },
                                                                   textAttributes);

            connectContainer.AddChild(mailExplanation);

            FooterView = new TextElement
            {
                WidthMode = Property.Interface.SizeMode.MATCH_PARENT,
                TextColor = colors.Text,
            };

            mainContainer.AddChild(FooterView);

            // The privacy address is first put into the footer's placeholder, formatted with the
            // invariant culture; the same address is then passed as the only substring to style,
            // so it appears as a link inside the footer sentence.
            FooterView.AttributedText = FooterView.MakeAttributedText(string.Format(CultureInfo.InvariantCulture,
                                                        Strings.ContactUsFooterText, Strings.ContactUsPrivacyEmail),
                                          new string[] { Strings.ContactUsPrivacyEmail },
                                          TextStyle.LinkStyleText);

            mainContainer.AddChild(new UIElement.UIElement { Height = 0 });
        }
    }
}

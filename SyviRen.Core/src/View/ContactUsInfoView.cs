/*
 * Builds a vertically scrolling contact page with three sections: a heading above a help-center
 * line shown in link style, a mail section whose address text has selected parts in bold, and a
 * footer that embeds a privacy email address styled as a link. Everything sits in one stack
 * container inside a scroll element, with zero-height elements added as its first and last
 * children. On tablets that container is narrowed to a fixed width taken from the screen's shorter
 * side. The help-center line and the footer are kept in public properties with private setters, so
 * code outside the view can reach them once CreateUIElements has run.
 */
using SyviRen.Core.Resources;
using SyviRen.Core.Values;
using SyviRen.Core.Values.ColorGetters;
using Cyrodor.UI.Core.API.Utils;
using Cyrodor.UI.Core.API.Component;
using Cyrodor.UI.Core.API.View;
using Cyrodor.UI.Core.API.UIElement;
using Cyrodor.UI.Core.API.Style;
using Cyrodor.UI.Core.API.Style.Interface;
using SyviRen.Core.Controller;
using Cyrodor.UI.Core.API.Extension;
using System.Globalization;
using Cyrodor.UI.Core.API.Property.Interface;
using Cyrodor.UI.Core.API.UIElement.Container;

namespace SyviRen.Core.View
{
    #region Class ContactUsInfoView

    /// <summary>
    /// This view displays the contact us info in a menu for phone media or in a dialog for tablet
    /// </summary>
    public class ContactUsInfoView : BaseView, IContactUsInfoView
    {
        /// <summary>
        /// Set during CreateUIElements and holds the help-center text, so it is null until the
        /// view's elements have been created.
        /// </summary>
        public ITextElement ContactUsLink { get; private set; }

        /// <summary>
        /// Set during CreateUIElements and holds the footer text containing the privacy email
        /// address.
        /// </summary>
        public ITextElement FooterView { get; private set; }

        protected override void CreateUIElements()
        {
            // Colors come from a shared getter instance, and every text element below takes its
            // color from it.
            var ContactUsInfoColors = Values.ColorGetters.ContactUsInfoColors.GetInstance();

            View.BackgroundColor = ContactUsInfoColors.Background;
            // The scroll element fills the view, and the stack container added to it later is what
            // actually grows with the content.
            VerticalScrollElement scroll = new VerticalScrollElement() { WidthMode = SizeMode.MatchParent, HeightMode = SizeMode.MatchParent };

            // EqualSpacing spreads the children of this stack, and those children include the two
            // zero-height elements added at its start and end.
            UIElementStackContainer scrollContainer = new UIElementStackContainer() { Orientation = Orientation.Vertical, Distribution = Distribution.EqualSpacing, WidthMode = SizeMode.MatchParent, HorizontalLayoutGravity = LayoutGravity.Center, PaddingTop = PaddingDimensions.TOP_PADDING, PaddingBottom = PaddingDimensions.BOTTOM_PADDING, PaddingLeft = PaddingDimensions.LOGIN_SIDE_PADDING, PaddingRight = PaddingDimensions.LOGIN_SIDE_PADDING };

            //Resize the dialog if needed (only for tablets)
            if (DeviceUtils.IsTablet)
            {
                // Switching to Fix makes the Width set on the next line take effect in place of
                // MatchParent on tablets.
                scrollContainer.WidthMode = SizeMode.Fix;
                // Width is a fraction of the screen's shorter side, so it is the same in either
                // orientation, and the int cast drops any fractional part.
                scrollContainer.Width = (int)(DefaultStyles.ScreenShorterSide * Dimensions.TABLET_VIEW_PERCENT);
            }

            // One platform branch lets the stack wrap its content and the other makes it fill the
            // scroll element.
            DeviceUtils.OnPlatform(() => scrollContainer.HeightMode = SizeMode.Wrap, () => scrollContainer.HeightMode = SizeMode.MatchParent);

            // The scroll is attached to the view first, and the stack container then becomes its
            // only child.
            View.AddChild(scroll);
            scroll.AddChild(scrollContainer);

            // Phone without top space
            scrollContainer.AddChild(new UIElement() { Height = 0 });

            // Groups the help-center heading and its link so that they count as one child in the
            // outer stack's spacing.
            UIElementStackContainer container = new UIElementStackContainer() { WidthMode = SizeMode.MatchParent, HorizontalLayoutGravity = LayoutGravity.Center };
            scrollContainer.AddChild(container);

            TextElement contactUsLink = new TextElement()
            {
                Font = Fonts.BOLD.WithSize(DeviceUtils.IsTablet ? FontDimensions.XXLARGE_FONT_SIZE : FontDimensions.LARGE_FONT_SIZE),
                Text = Strings.ContactUsVia,
                HorizontalLayoutGravity = LayoutGravity.Center,
                TextColor = ContactUsInfoColors.Text,
                WidthMode = SizeMode.MatchParent,
                MarginBottom = MarginDimensions.SMALL_MARGIN
            };

            container.AddChild(contactUsLink);

            ContactUsLink = new TextElement()
            {
                HorizontalLayoutGravity = LayoutGravity.Center,
                TextColor = ContactUsInfoColors.Text,
                WidthMode = SizeMode.MatchParent,
                TextAlignment = TextAlignment.Center
            };

            container.AddChild(ContactUsLink);

            //Underline helpCenter string
            var helpCenter = new AttributedText(Strings.ContactOnlineHelpCenter, TextStyle.LinkStyleText);
            // The whole help-center string gets the link text style, not just part of it.
            ContactUsLink.AttributedText = helpCenter;

            UIElementStackContainer mailUsContainer = new UIElementStackContainer() { WidthMode = SizeMode.MatchParent, HorizontalLayoutGravity = LayoutGravity.Center, MarginTop = MarginDimensions.SMALL_MARGIN, MarginBottom = MarginDimensions.SMALL_MARGIN };

            scrollContainer.AddChild(mailUsContainer);

            TextElement contactUsByMailTitle = new TextElement()
            {
                WidthMode = SizeMode.MatchParent,
                Font = Fonts.BOLD.WithSize(DeviceUtils.IsTablet ? FontDimensions.XXLARGE_FONT_SIZE : FontDimensions.LARGE_FONT_SIZE),
                Text = Strings.ContactUsByMailTitle,
                HorizontalLayoutGravity = LayoutGravity.Center,
                TextColor = ContactUsInfoColors.Text,
                MarginBottom = MarginDimensions.SMALL_MARGIN
            };

            mailUsContainer.AddChild(contactUsByMailTitle);

            TextElement contactUsByMailValue = new TextElement()
            {
                WidthMode = SizeMode.MatchParent,
                HorizontalLayoutGravity = LayoutGravity.Center,
                TextAlignment = TextAlignment.Center,
                Font = Fonts.NORMAL.WithSize(FontDimensions.LARGE_FONT_SIZE),
                TextColor = ContactUsInfoColors.Text
            };

            TextAttributes boldAttributes = new TextAttributes()
            {
                TextColor = ContactUsInfoColors.Text,
                Font = Fonts.BOLD.WithSize(FontDimensions.LARGE_FONT_SIZE)
            };

            // The full address text is passed with two substrings that receive the bold
            // attributes, while the rest keeps the element's normal font.
            contactUsByMailValue.AttributedText = contactUsByMailValue.MakeAttributedText(Strings.ContactUsMailAddresses, new string[]
            {
            Strings.ContactUsMailAddressesBold1,
            Strings.ContactUsMailAddressesBold2
            }, boldAttributes);

            mailUsContainer.AddChild(contactUsByMailValue);

            FooterView = new TextElement() { WidthMode = SizeMode.MatchParent, TextColor = ContactUsInfoColors.Text };

            scrollContainer.AddChild(FooterView);

            // The email is formatted into the footer with the invariant culture first, so
            // MakeAttributedText can then find that same string in the result and apply the link
            // style to it.
            FooterView.AttributedText = FooterView.MakeAttributedText(string.Format(CultureInfo.InvariantCulture, Strings.ContactUsFooterText, Strings.ContactUsPrivacyEmail), new string[] { Strings.ContactUsPrivacyEmail }, Values.TextStyle.LinkStyleText);

            //Phone without bottom space
            scrollContainer.AddChild(new UIElement() { Height = 0 });
        }
    }

    #endregion
}

/*
 * Builds the communication consent screen inside one scrolling column: a zero-height element, then
 * a width-limited block of opt-in checkboxes, then a consent text and finally a block holding two
 * buttons. The brand flag decides whether a third checkbox exists and whether button labels are
 * upper-cased. Colors and styles come from the shared CommunicationAgreementColors instance. The
 * checkboxes and buttons are exposed as properties that only CreateViewContent assigns, so they
 * stay null until it has run.
 */
using Communication.Galaxie;
using SyviRen.Core.Component;
using SyviRen.Core.Controller.Login;
using SyviRen.Core.Resources;
using SyviRen.Core.Settings;
using SyviRen.Core.Values;
using SyviRen.Core.Values.ColorGetters.Login;
using Cyrodor.UI.Core.API.Behavior.Style;
using Cyrodor.UI.Core.API.Property.Interface;
using Cyrodor.UI.Core.API.UIElement;
using Cyrodor.UI.Core.API.Style.Interface;
using Cyrodor.UI.Core.API.UIElement.Container;

namespace SyviRen.Core.View.Login
{
    public class CommunicationAgreementView : LoadView, ICommunicationAgreementView
    {
        /// <summary>
        /// Evaluated once, when the instance is created, from the same shared color instance that
        /// CreateViewContent reads later.
        /// </summary>
        protected override ILoadingBehaviourStyle LoaderStyle { get; } = CommunicationAgreementColors.GetInstance().LoadingStyle;

        /// <summary>
        /// Like the other element properties here, it is assigned only inside CreateViewContent and
        /// has a private setter.
        /// </summary>
        public IButtonElement ContactUsButton { get; private set; }

        public IButtonElement ContinueButton { get; private set; }

        public CheckboxItem SKNewsletterCheckBox { get; private set; }

        public CheckboxItem SKOffersCheckBox { get; private set; }

        /// <summary>
        /// This checkbox is created only for the Cyrodor brand and stays null otherwise, so
        /// callers must check it before use.
        /// </summary>
        public CheckboxItem CyrodorOffersCheckBox { get; private set; }

        /// <summary>
        /// Builds the tree from the outside in: each container is attached to its parent before its
        /// own children are added, and the order of AddChild calls sets the order on screen.
        /// </summary>
        protected override void CreateViewContent()
        {
            // Read once so that the optional checkbox and the button label casing use the same
            // brand decision.
            bool isCyrodorTypeApp = AppType.Brand == AppBrand.Cyrodor;
            ICommunicationAgreementColors colors = CommunicationAgreementColors.GetInstance();

            View.BackgroundColor = colors.Background;

            VerticalScrollElement scrollElement = new VerticalScrollElement();
            View.AddChild(scrollElement);

            // The vertical stack inside the scroll element holds every later section, so children
            // appear top to bottom in the order they are added.
            UIElementStackContainer scrollContainer = new UIElementStackContainer(ContainerStyle.LoginMainContainer)
            {
                Orientation = Orientation.Vertical,
                Distribution = Distribution.None
            };

            scrollElement.AddChild(scrollContainer);

            scrollContainer.AddChild(
                new UIElement()
                {
                    Height = 0
                });

            // Limits the checkboxes to LOGIN_WIDTH_PERCENTAGE of the width, centers them, and lets
            // the height follow the content, with 20 units of padding above and below.
            UIElementStackContainer mainContainer = new UIElementStackContainer()
            {
                WidthPercent = Dimensions.LOGIN_WIDTH_PERCENTAGE,
                HorizontalLayoutGravity = LayoutGravity.Center,
                HeightMode = SizeMode.Wrap,
                Orientation = Orientation.Vertical,
                PaddingTop = 20,
                PaddingBottom = 20,
            };

            scrollContainer.AddChild(mainContainer);

            SKNewsletterCheckBox = new CheckboxItem
            {
                WidthMode = SizeMode.MatchParent,
                HeightMode = SizeMode.Wrap,
            };

            // CreateView gives the checkbox its label. The sizing set in the initializer is
            // already in place by then.
            SKNewsletterCheckBox.CreateView(Strings.CommunicationSKNewsletterText);
            mainContainer.AddChild(SKNewsletterCheckBox);

            // The medium top margin separates this checkbox from the newsletter one. The optional
            // Cyrodor checkbox uses the same spacing.
            SKOffersCheckBox = new CheckboxItem
            {
                WidthMode = SizeMode.MatchParent,
                HeightMode = SizeMode.Wrap,
                MarginTop = MarginDimensions.MEDIUM_MARGIN
            };

            SKOffersCheckBox.CreateView(Strings.CommunicationSKOffersText);
            mainContainer.AddChild(SKOffersCheckBox);

            // The extra opt-in appears only for the Cyrodor brand.
            if (isCyrodorTypeApp)
            {
                CyrodorOffersCheckBox = new CheckboxItem
                {
                    WidthMode = SizeMode.MatchParent,
                    HeightMode = SizeMode.Wrap,
                    MarginTop = MarginDimensions.MEDIUM_MARGIN
                };

                CyrodorOffersCheckBox.CreateView(Strings.CommunicationCyrodorOffersText);
                mainContainer.AddChild(CyrodorOffersCheckBox);
            }

            // Added to the scrolling stack rather than to mainContainer. It reuses the same width
            // percentage and centering so that it lines up under the checkboxes.
            scrollContainer.AddChild(
                new TextElement
                {
                    Text = Strings.SpecialOffersConsentText,
                    WidthPercent = Dimensions.LOGIN_WIDTH_PERCENTAGE,
                    HorizontalLayoutGravity = LayoutGravity.Center,
                    Font = Fonts.NORMAL.WithSize(FontDimensions.SMALL_FONT_SIZE),
                    TextColor = colors.SpecialOffersConsentText,
                    TextAlignment = TextAlignment.Left,
                    PaddingBottom = 20
                });

            // The buttons share one centered container of the same width percentage, added last so
            // that they sit below the consent text.
            UIElementStackContainer buttonContainer = new UIElementStackContainer
            {
                Orientation = Orientation.Vertical,
                HorizontalLayoutGravity = LayoutGravity.Center,
                VerticalLayoutGravity = LayoutGravity.End,
                WidthPercent = Dimensions.LOGIN_WIDTH_PERCENTAGE
            };

            scrollContainer.AddChild(buttonContainer);

            // Other brands show button labels in upper case, Cyrodor keeps the original case.
            // ToUpper follows the current culture's casing rules.
            string buttonText(string text) => isCyrodorTypeApp ? text : text.ToUpper();

            // Both buttons stretch to the container width. Their styles come from the color
            // instance, not from the brand flag.
            ContactUsButton = new ButtonElement(colors.ContactUsButtonStyle)
            {
                Text = buttonText(Strings.SpecialOffersContactUsButtonText),
                WidthMode = SizeMode.MatchParent
            };

            buttonContainer.AddChild(ContactUsButton);

            // BUTTON_MARGIN keeps this button apart from the contact button above it.
            ContinueButton = new ButtonElement(colors.ContinueButtonStyle)
            {
                Text = buttonText(Strings.Continue),
                WidthMode = SizeMode.MatchParent,
                MarginTop = MarginDimensions.BUTTON_MARGIN
            };

            buttonContainer.AddChild(ContinueButton);
        }
    }
}

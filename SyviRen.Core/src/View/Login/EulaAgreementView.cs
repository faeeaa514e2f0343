/*
 * Builds the licence and privacy acceptance screen on top of LoadView. CreateViewContent nests a
 * vertical scroll element, a stack container styled as the login main container, a heading between
 * two spacers, and a centred sub-container holding three stacked buttons. The buttons are kept in
 * public properties so other code can reach them once the content is built. A single brand check
 * sets the heading font and whether the Accept label is upper-cased.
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
    /// <summary>
    /// Licence and privacy acceptance screen: a heading, then buttons to view the EULA and the
    /// privacy policy, and an Accept button.
    /// </summary>
    public class EulaAgreementView : LoadView, IEulaAgreementView
    {
        /// <summary>
        /// Read once when the instance is created, from the same colour singleton that
        /// CreateViewContent uses for the background, text and button styles.
        /// </summary>
        protected override ILoadingBehaviourStyle LoaderStyle { get; } = EulaAgreementColors.GetInstance().LoadingStyle;

        /// <summary>
        /// These button properties stay null until CreateViewContent assigns them, so nothing
        /// should read them before the content is built.
        /// </summary>
        public IButtonElement AcceptButton { get; private set; }

        public IButtonElement EulaButton { get; private set; }

        public IButtonElement PrivacyPolicyButton { get; private set; }

        protected override void CreateViewContent()
        {
            // This flag causes exactly two differences: the heading uses the normal font for
            // Cyrodor and the semibold font otherwise, and only non-Cyrodor builds upper-case the
            // Accept label.
            bool isCyrodorTypeApp = AppType.Brand == AppBrand.Cyrodor;
            IEulaAgreementColors colors = EulaAgreementColors.GetInstance();

            View.BackgroundColor = colors.Background;

            VerticalScrollElement scrollElement = new VerticalScrollElement();
            View.AddChild(scrollElement);

            UIElementStackContainer scrollContainer = new UIElementStackContainer(ContainerStyle.LoginMainContainer)
            {
                Orientation = Orientation.Vertical,
                Distribution = Distribution.None
            };

            scrollElement.AddChild(scrollContainer);

            // Zero-height spacers around the heading follow the same pattern as the other login
            // screens and affect how space is distributed.
            scrollContainer.AddChild(
                new UIElement()
                {
                    Height = 0
                });

            // The heading shares LOGIN_WIDTH_PERCENTAGE with the button sub-container, so the text
            // wraps to the same column width as the buttons below it.
            scrollContainer.AddChild(
                new TextElement()
                {
                    Text = Strings.EulaAndPrivacyPolicyAgreementText,
                    HorizontalLayoutGravity = LayoutGravity.Center,
                    Font = (isCyrodorTypeApp ? Fonts.NORMAL : Fonts.SEMIBOLD).WithSize(FontDimensions.XXLARGE_FONT_SIZE),
                    TextColor = colors.EulaAndPrivacyPolicyAgreementText,
                    WidthPercent = Dimensions.LOGIN_WIDTH_PERCENTAGE
                });

            scrollContainer.AddChild(
                new UIElement()
                {
                    Height = 0
                });

            // Buttons stack in the order they are added: EULA, then privacy policy, then Accept.
            // Each one fills the column width and has BUTTON_MARGIN above it.
            UIElementStackContainer scrollSubcontainer = new UIElementStackContainer()
            {
                Orientation = Orientation.Vertical,
                HorizontalLayoutGravity = LayoutGravity.Center,
                WidthPercent = Dimensions.LOGIN_WIDTH_PERCENTAGE
            };

            scrollContainer.AddChild(scrollSubcontainer);

            // The EULA and privacy policy labels are never upper-cased; only Accept goes through
            // buttonText.
            EulaButton = new ButtonElement(colors.EulaButtonStyle)
            {
                Text = Strings.EndUserLicenseAgreement,
                MarginTop = MarginDimensions.BUTTON_MARGIN,
                WidthMode = SizeMode.MatchParent
            };

            scrollSubcontainer.AddChild(EulaButton);

            PrivacyPolicyButton = new ButtonElement(colors.PrivacyPolicyButtonStyle)
            {
                Text = Strings.EulaAgreementModelPrivacyPolicyButtonText,
                WidthMode = SizeMode.MatchParent,
                MarginTop = MarginDimensions.BUTTON_MARGIN
            };

            scrollSubcontainer.AddChild(PrivacyPolicyButton);

            // Upper-casing uses the current culture's rules. For example, a label "Accept" would
            // show as "ACCEPT" outside Cyrodor and stay "Accept" for Cyrodor.
            string buttonText(string text) => isCyrodorTypeApp ? text : text.ToUpper();

            AcceptButton = new ButtonElement(colors.AcceptButtonStyle)
            {
                Text = buttonText(Strings.Accept),
                WidthMode = SizeMode.MatchParent,
                MarginTop = MarginDimensions.BUTTON_MARGIN
            };

            // Accept is added last, so it always sits below both document buttons.
            scrollSubcontainer.AddChild(AcceptButton);
        }
    }
}

/*
 * Extends the shared splash layout with a reconnect button and an email button, stacked in a
 * centred column at the bottom of the constraint container. The base content must be built first,
 * because it creates Container.
 */
using Cyrodor.UI.Core.API.Property.Interface;
using Cyrodor.UI.Core.API.UIElement;
using SyviRen.Core.Values;
using SyviRen.Core.Values.ColorGetters.Login;
using SyviRen.Core.Settings;
using SyviRen.Core.Controller.Login;
using Cyrodor.UI.Core.API.UIElement.Container;

namespace SyviRen.Core.View.Login
{
    public class SplashView : SplashBaseView, ISplashView
    {
        public IButtonElement EmailButton { get; private set; }
        public IButtonElement ReconnectButton { get; private set; }

        protected override void CreateViewContent()
        {
            base.CreateViewContent();

            var colors = SplashColors.GetInstance();

            // Only the reconnect button stretches to the column's width. The email button below it
            // keeps its default width and is separated from it by the button margin.
            ReconnectButton = new ButtonElement(colors.ReconnectButtonStyle) { WidthMode = SizeMode.MatchParent };

            EmailButton = new ButtonElement(colors.EmailButtonStyle)
            {
                MarginTop = MarginDimensions.BUTTON_MARGIN
            };

            UIElementStackContainer stackContainerMail = new UIElementStackContainer
            {
                WidthPercent = Dimensions.LOGIN_WIDTH_PERCENTAGE,
                HorizontalLayoutGravity = LayoutGravity.Center,
                PaddingLeft = PaddingDimensions.LOGIN_SIDE_PADDING,
                PaddingRight = PaddingDimensions.LOGIN_SIDE_PADDING,
                VerticalLayoutGravity = LayoutGravity.End
            };

            stackContainerMail.AddChild(ReconnectButton);
            stackContainerMail.AddChild(EmailButton);
            // The column is added after the base class has applied its constraint set, so none of
            // those constraints name it. Its placement comes from its own gravity and width
            // settings.
            Container.AddChild(stackContainerMail);
        }
    }
}

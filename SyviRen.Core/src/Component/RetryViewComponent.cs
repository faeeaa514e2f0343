/*
 * A full-screen error overlay that starts hidden and shows an icon, a title, a message, a retry
 * button and a details button, all built once by the constructor. Button clicks are not handled
 * here: each one raises OnRetryCommand with a RetryCommand value (Retry or ShowDetails) for the
 * subscriber to act on. The caller controls what is shown through ChangeRetryVisibility, which
 * toggles the whole overlay and the details button separately. The loader part of ILoadView is
 * accepted but has no effect. The content is centred vertically and stacked top to bottom by a
 * single constraint set.
 */
using System;
using Communication.Galaxie;
using SyviRen.Core.Constants;
using SyviRen.Core.Resources;
using SyviRen.Core.Settings;
using SyviRen.Core.Values;
using SyviRen.Core.Values.ColorGetters;
using SyviRen.Core.View;
using Cyrodor.UI.Core.API.Graphic;
using Cyrodor.UI.Core.API.Property.Interface;
using Cyrodor.UI.Core.API.UIElement;
using Cyrodor.UI.Core.API.UIElement.Container;
using Cyrodor.UI.Core.API.Style;
using Cyrodor.UI.Core.API.Style.Interface;

namespace SyviRen.Core.Component
{
    public class RetryViewComponent : UIElementAbsoluteContainer, IRetryView, ILoadView
    {
        /// <summary>
        /// Initialised with an empty handler so the click lambdas can invoke it even when nobody
        /// has subscribed, without a null check.
        /// </summary>
        public event Action<RetryCommand> OnRetryCommand = _ => { };
        /// <summary>
        /// Kept as a field because ChangeRetryVisibility toggles it after construction; it is
        /// assigned in CreateView, which the constructor runs, so it is never null for callers.
        /// </summary>
        ButtonElement moreDetailsButton;

        public RetryViewComponent() => CreateView();

        /// <summary>
        /// Intentionally empty: this view has no loader, so ILoadView callers can call it without
        /// any effect.
        /// </summary>
        public void ChangeLoaderVisibility(bool visible)
        {
            //DO NOTHING
        }

        public void ChangeRetryVisibility(bool isViewVisible, bool showDetails)
        {
            Visibility = isViewVisible ? Visibility.Visible : Visibility.Gone;
            // Both visibilities are set on every call, so the details button takes the latest
            // showDetails value even while the whole overlay is Gone.
            moreDetailsButton.Visibility = showDetails ? Visibility.Visible : Visibility.Gone;
        }

        void CreateView()
        {
            // When the brand is SELLEZO the button labels keep their resource casing; for any
            // other brand they are upper-cased.
            var isTob = AppType.Brand == AppBrand.SELLEZO;
            IRetryViewColors colors = RetryViewColors.GetInstance();

            HeightMode = SizeMode.MatchParent;
            WidthMode = SizeMode.MatchParent;
            EnableClick = true;
            BackgroundColor = colors.Background;
            // Hidden until a caller passes isViewVisible = true to ChangeRetryVisibility.
            Visibility = Visibility.Gone;

            // Wraps its height and is centred vertically, so the whole stack of content sits in
            // the middle of the overlay; its side padding is twice the login side padding.
            var contentContainer = new ConstraintContainer
            {
                WidthMode = SizeMode.MatchParent,
                HeightMode = SizeMode.Wrap,
                VerticalLayoutGravity = LayoutGravity.Center,
                PaddingLeft = PaddingDimensions.LOGIN_SIDE_PADDING * 2,
                PaddingRight = PaddingDimensions.LOGIN_SIDE_PADDING * 2
            };

            AddChild(contentContainer);

            var icon = new ImageElement
            {
                WidthMode = SizeMode.Wrap,
                Height = 150,
                Image = Image.FromResource(Images.RetryPageIcon),
                HorizontalLayoutGravity = LayoutGravity.Center,
            };

            contentContainer.AddChild(icon);

            var messageTitle = new TextElement
            {
                WidthMode = SizeMode.MatchParent,
                HeightMode = SizeMode.Wrap,
                Text = Strings.ErrorViewTitle,
                Font = Fonts.BOLD.WithSize(FontDimensions.XXXLARGE_FONT_SIZE),
                TextColor = colors.Title,
                TextAlignment = TextAlignment.Center
            };

            contentContainer.AddChild(messageTitle);

            var messageBody = new TextElement
            {
                WidthMode = SizeMode.MatchParent,
                HeightMode = SizeMode.Wrap,
                Text = Strings.ErrorViewMessage,
                Font = Fonts.LIGHT.WithSize(FontDimensions.MEDIUM_FONT_SIZE),
                TextColor = colors.Message,
                TextAlignment = TextAlignment.Center
            };

            contentContainer.AddChild(messageBody);

            var retryButton = new ButtonElement(ButtonStyle.GradientBackground)
            {
                Width = 200,
                Text = isTob ? Strings.Retry : Strings.Retry.ToUpper(),
                HorizontalLayoutGravity = LayoutGravity.Center,
                CornerRadius = 8
            };

            retryButton.SetClickAction(() => OnRetryCommand(RetryCommand.Retry));

            contentContainer.AddChild(retryButton);

            moreDetailsButton = new ButtonElement(ButtonStyle.ColoredBorder)
            {
                Width = 200,
                Text = isTob ? Strings.ErrorDetails : Strings.ErrorDetails.ToUpper(),
                BorderWidth = 0,
                HorizontalLayoutGravity = LayoutGravity.Center,
                Visibility = Visibility.Gone
            };

            // Normal and pressed states both get a transparent background, and BorderWidth is 0,
            // so only the text of this button is visible.
            moreDetailsButton.SetBackgroundColorForState(Color.TRANSPARENT, ControlElementState.Normal);
            moreDetailsButton.SetBackgroundColorForState(Color.TRANSPARENT, ControlElementState.Pressed);
            moreDetailsButton.SetClickAction(() => OnRetryCommand(RetryCommand.ShowDetails));

            contentContainer.AddChild(moreDetailsButton);

            // Built after every child has been added to contentContainer, then applied back to it,
            // chaining the elements top to bottom: icon at the top, then gaps of 10 (title), 10
            // (body), 30 (retry) and 10 (details), with the details button held 30 above the
            // bottom edge.
            var constraintSet = new SCConstraintSet();
            constraintSet.Clone(contentContainer);
            constraintSet.Connect(icon, ConstraintSide.Top, null, ConstraintSide.Top, 0);
            constraintSet.Connect(messageTitle, ConstraintSide.Top, icon, ConstraintSide.Bottom, 10);
            constraintSet.Connect(messageBody, ConstraintSide.Top, messageTitle, ConstraintSide.Bottom, 10);
            constraintSet.Connect(retryButton, ConstraintSide.Top, messageBody, ConstraintSide.Bottom, 30);
            constraintSet.Connect(moreDetailsButton, ConstraintSide.Top, retryButton, ConstraintSide.Bottom, 10);
            constraintSet.Connect(moreDetailsButton, ConstraintSide.Bottom, null, ConstraintSide.Bottom, 30);
            constraintSet.ApplyTo(contentContainer);
        }
    }
}

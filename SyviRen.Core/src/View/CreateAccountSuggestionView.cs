/*
 * Shows a screen after a first connection asking whether to create an account and reports the
 * answer through the UserChose event. The create button raises it with CreateAccount and the
 * underlined refuse text raises it with DontCreateAccount. Title, button and refuse text are
 * stacked in a constraint container between two horizontal guidelines. The brand decides whether
 * the button text is uppercased.
 */
using System;
using Communication.Galaxie;
using SyviRen.Core.Controller;
using SyviRen.Core.Settings;
using SyviRen.Core.Values;
using SyviRen.Core.Values.ColorGetters;
using SyviRen.Core.Resources;
using Cyrodor.UI.Core.API.Behavior.Style;
using Cyrodor.UI.Core.API.Utils;
using Cyrodor.UI.Core.API.Extension;
using Cyrodor.UI.Core.API.Component;
using Cyrodor.UI.Core.API.UIElement;
using Cyrodor.UI.Core.API.UIElement.Container;
using Cyrodor.UI.Core.API.Style;
using Cyrodor.UI.Core.API.Style.Interface;

namespace SyviRen.Core.View
{
    #region Class CreateAccountSuggestionView

    /// <summary>
    /// View used to ask the user if they want to create an account or not after a first connection
    /// </summary>
    /// <seealso cref="Cyrodor.UI.Core.API.View.BaseView" />
    public class CreateAccountSuggestionView : LoadView, ICreateAccountSuggestionView
    {
        /// <summary>
        /// Starting with an empty handler means raising the event never fails for lack of
        /// subscribers.
        /// </summary>
        public event Action<CreateAccountSuggestionChoices> UserChose = (a) => { };

        /// <summary>
        /// The loading style of the LoadView base comes from the same color getter that is used for
        /// the screen's content.
        /// </summary>
        protected override ILoadingBehaviourStyle LoaderStyle { get; } = CreateAccountSuggestionColors.GetInstance().LoadingStyle;


        protected override void CreateViewContent()
        {
            // Only the SELLEZO brand keeps the button text as written, and every other brand gets
            // it uppercased below.
            bool isChannels = AppType.Brand == AppBrand.SELLEZO;

            var CreateAccountSuggestionView = CreateAccountSuggestionColors.GetInstance();

            ConstraintContainer parent = new ConstraintContainer(ContainerStyle.LoginMainContainer) { WidthMode = Cyrodor.UI.Core.API.Property.Interface.SizeMode.MatchParent, BackgroundColor = CreateAccountSuggestionView.Background };

            View.AddChild(parent);

            // Together with the guideline at 0.8, this one at 0.1 bounds the vertical chain of
            // title, button and refuse text.
            GuidelineElement lowKeyline = new GuidelineElement() { Orientation = Cyrodor.UI.Core.API.Property.Interface.Orientation.Horizontal, PercentMargin = 0.1f };
            parent.AddChild(lowKeyline);

            GuidelineElement highKeyline = new GuidelineElement() { Orientation = Cyrodor.UI.Core.API.Property.Interface.Orientation.Horizontal, PercentMargin = 0.8f };
            parent.AddChild(highKeyline);

            TextElement titleText = new TextElement()
            {
                HeightMode = Cyrodor.UI.Core.API.Property.Interface.SizeMode.Wrap,
                WidthPercent = DeviceUtils.IsTablet ? 0.7f : 1f,
                Lines = 5,
                Text = Strings.CreateAccountSuggestionTitle,
                TextColor = CreateAccountSuggestionView.Title,
                Font = Fonts.SEMIBOLD.WithSize(FontDimensions.XXXLARGE_FONT_SIZE),
                TextAlignment = TextAlignment.Center,
            };

            parent.AddChild(titleText);

            ButtonElement createAccountButton = new ButtonElement(CreateAccountSuggestionView.CreateAccountButtonStyle)
            {
                WidthPercent = DeviceUtils.IsTablet ? 0.5f : 0.7f,
                Text = isChannels ? Strings.CreateAccountButtonText : Strings.CreateAccountButtonText.ToUpper()
            };

            createAccountButton.SetClickAction(() => UserChose(CreateAccountSuggestionChoices.CreateAccount));

            parent.AddChild(createAccountButton);

            // A text element rather than a button, made clickable by SetClickAction further down.
            TextElement dontCreateAccountButton = new TextElement() { HeightMode = Cyrodor.UI.Core.API.Property.Interface.SizeMode.Wrap, WidthMode = Cyrodor.UI.Core.API.Property.Interface.SizeMode.MatchParent };

            TextAttributes dontCreateAccountTextStyle = new TextAttributes()
            {
                Font = Fonts.NORMAL.WithSize(FontDimensions.XLARGE_FONT_SIZE),
                IsUnderline = true,
                TextColor = CreateAccountSuggestionView.RefuseText
            };

            dontCreateAccountButton.AttributedText = new AttributedText(Strings.CreateAccountSuggestionRefuseButton, dontCreateAccountTextStyle);

            dontCreateAccountButton.SetClickAction(() => UserChose(CreateAccountSuggestionChoices.DontCreateAccount));
            parent.AddChild(dontCreateAccountButton);

            SCConstraintSet set = new SCConstraintSet();
            // Clone is called after all four children have been added to parent, and the edits
            // below reach the layout only through ApplyTo at the end.
            set.Clone(parent);

            set.CenterHorizontally(titleText, null);
            set.CenterHorizontally(createAccountButton, null);
            set.CenterHorizontally(dontCreateAccountButton, null);

            set.ConstrainHeight(titleText, -1);

            // Chains top to bottom: the low guideline to the title, the title to the button, then
            // a gap of 40 before the refuse text, and the refuse text to the high guideline.
            set.Connect(titleText, ConstraintSide.Top, lowKeyline, ConstraintSide.Bottom, 0);
            set.Connect(titleText, ConstraintSide.Bottom, createAccountButton, ConstraintSide.Top, 0);
            set.Connect(createAccountButton, ConstraintSide.Bottom, dontCreateAccountButton, ConstraintSide.Top, 40);
            set.Connect(dontCreateAccountButton, ConstraintSide.Bottom, highKeyline, ConstraintSide.Top, 0);

            set.ApplyTo(parent);
        }
    }

    #endregion
}

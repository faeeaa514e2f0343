/*
 * Shows a prompt that suggests creating an account and offers two choices, a create button and a
 * refusal link. Both choices are reported through the UserChose event. The layout uses one
 * constraint container and two horizontal guidelines that frame the content. Every child is added
 * first, then one constraint set is filled from the container and applied back to it.
 */
using SyviRen.UI.Core.API.Controller;
using SyviRen.UI.Core.API.Values;
using SyviRen.UI.Core.API.Values.ColorGetters;
using SyviRen.UI.Core.Resources;
using Cyrodor.UI.Core.API.Behavior.Style;
using Cyrodor.UI.Core.API.Component;
using Cyrodor.UI.Core.API.Property.Interface;
using Cyrodor.UI.Core.API.Style.Interface;
using Cyrodor.UI.Core.API.UIElement;
using Cyrodor.UI.Core.API.UIElement.Container;
using Cyrodor.UI.Core.API.Utils;
using System;
using AppType = Communication.Galaxie.AppType;

namespace SyviRen.UI.Core.API.View
{
    public class CreateAccountSuggestionView : LoadView, ICreateAccountSuggestionView
    {
        /// <summary>
        /// Starts with an empty handler, so raising the event from a click never throws a
        /// NullReferenceException, even when nothing has subscribed.
        /// </summary>
        public event Action<CreateAccountSuggestionChoices> UserChose = _ => { };

        protected override void CreateViewContent()
        {
            // Only the M6 brand keeps the button text as written; every other brand shows it in
            // upper case.
            bool isMPlus = AppType.Brand == Communication.Galaxie.AppBrand.M6;
            ICreateAccountSuggestionColors colors = CreateAccountSuggestionColors.GetInstance();

            var mainContainer = new ConstraintContainer(ContainerStyle.LoginMainContainer)
            {
                WidthMode = SizeMode.MATCH_PARENT,
                BackgroundColor = colors.Background,
            };
            View.AddChild(mainContainer);

            // The two guidelines sit at 10% and 80% of the container's height and bound the
            // vertical chain of title, button and refusal link.
            var topGuideline = new GuidelineElement
            {
                Orientation = Orientation.HORIZONTAL,
                PercentMargin = .1f,
            };
            mainContainer.AddChild(topGuideline);

            var bottomGuideline = new GuidelineElement
            {
                Orientation = Orientation.HORIZONTAL,
                PercentMargin = .8f,
            };
            mainContainer.AddChild(bottomGuideline);

            var title = new TextElement
            {
                HeightMode = SizeMode.WRAP_CONTENT,
                WidthPercent = DeviceUtils.IsTablet ? .7f : 1,
                Lines = 5,
                Text = Strings.CreateAccountSuggestionTitle,
                TextColor = colors.Title,
                Font = Fonts.SEMIBOLD.WithSize(FontDimensions.XXXLARGE_FONT_SIZE),
                TextAlignment = TextAlignment.CENTER,
            };

            mainContainer.AddChild(title);

            var createAccountButton = new ButtonElement(colors.CreateAccountButtonStyle)
            {
                WidthPercent = DeviceUtils.IsTablet ? .5f : .7f,
                Text = isMPlus ? Strings.CreateAccountButtonText : Strings.CreateAccountButtonText.ToUpper(),
            };

            createAccountButton.SetClickAction(() => UserChose(CreateAccountSuggestionChoices.CreateAccount), true);

            mainContainer.AddChild(createAccountButton);

            var refuseLink = new TextElement
            {
                HeightMode = SizeMode.MATCH_CONSTRAINT,
                WidthMode = SizeMode.MATCH_PARENT,
            };

            TextAttributes attributes = new TextAttributes
            {
                Font = Fonts.NORMAL.WithSize(FontDimensions.XLARGE_FONT_SIZE),
                IsUnderline = true,
                TextColor = colors.RefuseText
            };
            refuseLink.AttributedText = new AttributedText(Strings.CreateAccountSuggestionRefuseButton, attributes);

            refuseLink.SetClickAction(() => UserChose(CreateAccountSuggestionChoices.DontCreateAccount), true);
            mainContainer.AddChild(refuseLink);

            SCConstraintSet constraintSet = new SCConstraintSet();

            // Clone runs only after every child has been added, so the set is built from the
            // finished container before the new constraints are layered on.
            constraintSet.Clone(mainContainer);
            constraintSet.CenterHorizontally(title);
            constraintSet.CenterHorizontally(createAccountButton);
            constraintSet.CenterHorizontally(refuseLink);

            constraintSet.ConstrainHeight(title, -1);
            // The vertical chain runs top guideline, title, button, link, bottom guideline; each
            // element is tied to its neighbours, so moving one element moves the ones around it.
            constraintSet.Connect(title, ConstraintSide.TOP, topGuideline, ConstraintSide.BOTTOM);
            constraintSet.Connect(title, ConstraintSide.BOTTOM, createAccountButton, ConstraintSide.TOP);

            // Only this connection is given the extra argument of 40; the other connections pass
            // none.
            constraintSet.Connect(createAccountButton, ConstraintSide.BOTTOM, refuseLink, ConstraintSide.TOP, 40);
            constraintSet.Connect(refuseLink, ConstraintSide.BOTTOM, bottomGuideline, ConstraintSide.TOP);

            // No constraint takes effect until the set is applied here, once every connection has
            // been added.
            constraintSet.ApplyTo(mainContainer);
        }

        /// <summary>
        /// The initializer runs when the view is constructed, so the shared color instance is
        /// fetched then, not when the content is built.
        /// </summary>
        protected override ILoadingBehaviourStyle LoaderStyle { get; } = CreateAccountSuggestionColors.GetInstance().LoadingStyle;
    }
}

/*
 * Builds a full-screen overlay whose backdrop dims and whose side panel of menu items slides in
 * from the end edge; tapping the backdrop closes it. CreateView builds the panel children, records
 * the clickable ones in itemButtons by OverlayMenuItem, creates the three animations and applies
 * the layout constraints, and the other members rely on the fields it sets. Setting MenuState
 * starts the show or hide animation, and their end callbacks write state again. On closing, the
 * view is taken off the "overlay_layer" layer that ShowMenu put it on. ChangeButtonsVisibility
 * swaps the account buttons and re-anchors the subscribe button.
 */
#region

using System;
using System.Collections.Generic;
using Communication.Galaxie;
using SyviRen.Core.Values.ColorGetters;
using Cyrodor.UI.Core.API.Animation;
using Cyrodor.UI.Core.API.Animation.Implementation;
using Cyrodor.UI.Core.API.Utils;
using Cyrodor.UI.Core.API.Graphic;
using Cyrodor.UI.Core.API.Property.Interface;
using Cyrodor.UI.Core.API.UIElement;
using Cyrodor.UI.Core.API.UIElement.Container;
using Cyrodor.UI.Core.API.Service;
using Cyrodor.UI.Core.API.Style;
using Strings = SyviRen.Core.Resources.Strings;

#endregion

namespace SyviRen.Core.Component
{
    public class OverlayMenuView : ConstraintContainer, IOverlayMenuView
    {
        /// <summary>
        /// Public so callers can match this timing. Used by both slide animations and by the
        /// backdrop colour animation in the show set.
        /// </summary>
        public const int TRANSITION_DURATION_MS = 250;
        private const int BUTTON_SEPARATION_MARGIN = 10;

        private const int SETTINGS_MENU_SIDE_PADDING = 20;
        private const int SETTINGS_MENU_TOP_PADDING = 20;

        private const int SETTINGS_TEXT_BUTTON_HEIGHT = 55;

        /// <summary>
        /// Fraction at which the horizontal guideline sits. The logo band fills the space above it
        /// and the text items start below it.
        /// </summary>
        private const float SETTINGS_TITLE_PERCENTAGE = 0.25f;
        
        private const int WIDTH_OVERLAY_MENU_TABLET = 400;
        /// <summary>
        /// Phones size the panel as a fraction of its parent, so a 400-unit-wide parent gives a
        /// 300-unit panel. Tablets use the fixed WIDTH_OVERLAY_MENU_TABLET instead.
        /// </summary>
        private const float WIDTH_PERCENT_OVERLAY_MENU_PHONE = .75f;
        /// <summary>
        /// Declared static readonly rather than const because it depends on DeviceUtils.IsTablet at
        /// runtime. The value is fixed once, when the class is initialised.
        /// </summary>
        private static readonly int SETTINGS_MENU_BOTTOM_PADDING = DeviceUtils.IsTablet ? 60 : 30;

        private readonly ILayerService layerService;
        /// <summary>
        /// Filled by CreateView through Dictionary.Add, so running CreateView twice on one instance
        /// throws ArgumentException on the first duplicate key.
        /// </summary>
        private readonly Dictionary<OverlayMenuItem, IUIElement> itemButtons = new Dictionary<OverlayMenuItem, IUIElement>();
        
        private IButtonElement createAccountButton;

        private IAnimation fadeOutMenuAnimation;

        private IAnimationSet hideMenuAnimation;

        private IButtonElement loginButton;

        private IButtonElement logoutButton;

        private IAnimationSet showMenuAnimation;
        /// <summary>
        /// Starts Closed. It is written both by the MenuState setter and by the animation end
        /// callbacks.
        /// </summary>
        private State state = State.Closed;

        private ConstraintContainer sideMenuContainer;

        private IButtonElement subscribeButton;

        public OverlayMenuView(ILayerService layerService)
        {
            this.layerService = layerService ?? throw new ArgumentNullException(nameof(layerService));
        }

        /// <summary>
        /// The setter stores the value before any animation runs, so readers see the target state
        /// at once. Setting Open while already open re-adds the view to the layer and restarts the
        /// show animation. Values other than Open and Closed are stored without any animation.
        /// </summary>
        public State MenuState
        {
            get => state;
            set
            {
                state = value;
                switch (state)
                {
                    case State.Open:
                        ShowMenu();
                        break;
                    case State.Closed:
                        HideMenu();
                        break;
                }
            }
        }

        public virtual void CreateView()
        {
            // For the SELLEZO brand, the button labels keep their resource casing. Every other
            // brand gets them upper-cased.
            bool isJukeboxBrand = Core.Settings.AppType.Brand == AppBrand.SELLEZO;
            var overlayMenuColors = OverlayMenuColors.GetInstance();
            
            // The overlay itself is the dimmed backdrop, so a click anywhere on it sets MenuState
            // to Closed. The panel sets EnableClick on its own container.
            SetClickAction(() => MenuState = State.Closed);
            WidthMode = SizeMode.MatchParent;
            HeightMode = SizeMode.MatchParent;
            BackgroundColor = overlayMenuColors.Background;

            // The panel starts at opacity 0 and stays invisible until the show animation's
            // zero-duration step raises its alpha to 1. LayoutGravity.End pins it to the end edge.
            sideMenuContainer = new ConstraintContainer
            {
                HeightMode = SizeMode.MatchParent,
                BackgroundColor = overlayMenuColors.SideMenuBackground,
                EnableClick = true,
                Opacity = 0f,
                HorizontalLayoutGravity = LayoutGravity.End
            };

            if (!DeviceUtils.IsTablet)
                sideMenuContainer.WidthPercent = WIDTH_PERCENT_OVERLAY_MENU_PHONE;
            else
                sideMenuContainer.Width = WIDTH_OVERLAY_MENU_TABLET;

            AddChild(sideMenuContainer);

            var titlePercentGuideline = new GuidelineElement
            {
                PercentMargin = SETTINGS_TITLE_PERCENTAGE,
                Orientation = Orientation.Horizontal
            };

            sideMenuContainer.AddChild(titlePercentGuideline);

            // Background band behind the logo. The constraints below stretch it from the panel top
            // down to the guideline.
            var imageContainerBackground = new UIElement
            {
                HeightMode = SizeMode.Wrap,
                WidthMode = SizeMode.MatchParent,
                BackgroundColor = overlayMenuColors.ImageContainerBackground
            };
            
            sideMenuContainer.AddChild(imageContainerBackground);

            // Chooses the logo by brand. The constraints below centre it inside the band.
            var overlayMenuImage = new ImageElement
            {
                WidthMode = SizeMode.MatchParent,
                HeightMode = SizeMode.Wrap,
                Image = Image.FromResource(Core.Settings.AppType.Brand == AppBrand.SELLEZO
                    ? Constants.Images.Logos
                    : Constants.Images.LogoSyviRenSk),
                PaddingLeft = SETTINGS_MENU_SIDE_PADDING,
                PaddingRight = SETTINGS_MENU_SIDE_PADDING
            };
            sideMenuContainer.AddChild(overlayMenuImage);

            // The four text items differ only in label and key. Each one is given its label
            // through CreateView, registered in itemButtons, then added to the panel.
            var accountAndSettingsButton = new OverlayMenuItemButton
            {
                WidthMode = SizeMode.MatchParent,
                Height = SETTINGS_TEXT_BUTTON_HEIGHT,
                PaddingLeft = SETTINGS_MENU_SIDE_PADDING,
                PaddingRight = SETTINGS_MENU_SIDE_PADDING
            };
            accountAndSettingsButton.CreateView(Strings.AccountAndSettings.ToUpper());
            itemButtons.Add(OverlayMenuItem.AccountAndSettings, accountAndSettingsButton);
            sideMenuContainer.AddChild(accountAndSettingsButton);

            var faqButton = new OverlayMenuItemButton
            {
                WidthMode = SizeMode.MatchParent,
                Height = SETTINGS_TEXT_BUTTON_HEIGHT,
                PaddingLeft = SETTINGS_MENU_SIDE_PADDING,
                PaddingRight = SETTINGS_MENU_SIDE_PADDING
            };
            faqButton.CreateView(Strings.Faq.ToUpper());
            itemButtons.Add(OverlayMenuItem.FAQ, faqButton);
            sideMenuContainer.AddChild(faqButton);

            var contactUsButton = new OverlayMenuItemButton
            {
                WidthMode = SizeMode.MatchParent,
                Height = SETTINGS_TEXT_BUTTON_HEIGHT,
                PaddingLeft = SETTINGS_MENU_SIDE_PADDING,
                PaddingRight = SETTINGS_MENU_SIDE_PADDING
            };
            contactUsButton.CreateView(Strings.ContactUs.ToUpper());
            itemButtons.Add(OverlayMenuItem.ContactUs, contactUsButton);
            sideMenuContainer.AddChild(contactUsButton);

            var aboutButton = new OverlayMenuItemButton
            {
                WidthMode = SizeMode.MatchParent,
                Height = SETTINGS_TEXT_BUTTON_HEIGHT,
                PaddingLeft = SETTINGS_MENU_SIDE_PADDING,
                PaddingRight = SETTINGS_MENU_SIDE_PADDING
            };
            aboutButton.CreateView(Strings.About.ToUpper());
            itemButtons.Add(OverlayMenuItem.About, aboutButton);
            sideMenuContainer.AddChild(aboutButton);

            // This button and the three account buttons start Invisible; ChangeButtonsVisibility
            // decides which of them appear. The subscribe button gets no vertical constraint here,
            // because ChangeButtonsVisibility anchors it later.
            subscribeButton = new ButtonElement(Values.ButtonStyle.GradientBackground)
            {
                Text = isJukeboxBrand ? Strings.SubscribeNowButtonText : Strings.SubscribeNow.ToUpper(),
                CornerRadius = Values.StyleGetters.Component.GenericButtonStyle.GetInstance().CornerRadius,
                MarginLeft = SETTINGS_MENU_SIDE_PADDING,
                MarginRight = SETTINGS_MENU_SIDE_PADDING,
                Visibility = Visibility.Invisible
            };

            itemButtons.Add(OverlayMenuItem.Subscribe, subscribeButton);
            sideMenuContainer.AddChild(subscribeButton);

            createAccountButton = new ButtonElement(Values.ButtonStyle.ColoredBorder)
            {
                Text = isJukeboxBrand ? Strings.CreateAccountButtonText : Strings.CreateAccountButtonText.ToUpper(),
                CornerRadius = Values.StyleGetters.Component.GenericButtonStyle.GetInstance().CornerRadius,
                MarginLeft = SETTINGS_MENU_SIDE_PADDING,
                MarginRight = SETTINGS_MENU_SIDE_PADDING,
                Visibility = Visibility.Invisible
            };
            itemButtons.Add(OverlayMenuItem.CreateAccount, createAccountButton);
            sideMenuContainer.AddChild(createAccountButton);

            loginButton = new ButtonElement(Values.ButtonStyle.ColoredBorder)
            {
                Text = isJukeboxBrand ? Strings.AccountLogin : Strings.AccountLogin.ToUpper(),
                CornerRadius = Values.StyleGetters.Component.GenericButtonStyle.GetInstance().CornerRadius,
                MarginLeft = SETTINGS_MENU_SIDE_PADDING,
                MarginRight = SETTINGS_MENU_SIDE_PADDING,
                Visibility = Visibility.Invisible
            };
            itemButtons.Add(OverlayMenuItem.LogIn, loginButton);
            sideMenuContainer.AddChild(loginButton);

            logoutButton = new ButtonElement(Values.ButtonStyle.ColoredBorder)
            {
                Text = isJukeboxBrand ? Strings.Logout : Strings.Logout.ToUpper(),
                CornerRadius = Values.StyleGetters.Component.GenericButtonStyle.GetInstance().CornerRadius,
                MarginLeft = SETTINGS_MENU_SIDE_PADDING,
                MarginRight = SETTINGS_MENU_SIDE_PADDING,
                Visibility = Visibility.Invisible
            };
            itemButtons.Add(OverlayMenuItem.LogOut, logoutButton);
            sideMenuContainer.AddChild(logoutButton);

            showMenuAnimation = CreateShowMenuAnimation();
            hideMenuAnimation = CreateHideMenuAnimation();
            fadeOutMenuAnimation = CreateFadeOutMenuAnimation();

            // Clones the panel's current constraints, adds the connections below, then writes them
            // back with ApplyTo. Without ApplyTo none of these connections take effect.
            var imageConstraintSet = new SCConstraintSet();
            imageConstraintSet.Clone(sideMenuContainer);
            imageConstraintSet.ConstrainHeight(imageContainerBackground, -1);
            imageConstraintSet.ConstrainHeight(overlayMenuImage, -1);
            imageConstraintSet.CenterHorizontally(overlayMenuImage, imageContainerBackground);
            imageConstraintSet.Connect(imageContainerBackground, ConstraintSide.Top, null, ConstraintSide.Top);
            imageConstraintSet.Connect(imageContainerBackground, ConstraintSide.Bottom, titlePercentGuideline,
                ConstraintSide.Top);
            imageConstraintSet.Connect(overlayMenuImage, ConstraintSide.Top, imageContainerBackground,
                ConstraintSide.Top);
            imageConstraintSet.Connect(overlayMenuImage, ConstraintSide.Bottom, imageContainerBackground,
                ConstraintSide.Bottom);

            // The text items stack under the guideline. The first leaves a
            // SETTINGS_MENU_SIDE_PADDING gap, and each later one attaches its top to the previous
            // item's bottom with no gap.
            imageConstraintSet.Connect(accountAndSettingsButton, ConstraintSide.Top, titlePercentGuideline,
                ConstraintSide.Bottom, SETTINGS_MENU_SIDE_PADDING);
            imageConstraintSet.Connect(faqButton, ConstraintSide.Top, accountAndSettingsButton, ConstraintSide.Bottom,
                0);
            imageConstraintSet.Connect(contactUsButton, ConstraintSide.Top, faqButton, ConstraintSide.Bottom,0);
            imageConstraintSet.Connect(aboutButton, ConstraintSide.Top, contactUsButton, ConstraintSide.Bottom,0);
            // Login and logout share the same bottom anchor, so they occupy one slot.
            // ChangeButtonsVisibility shows only one of them at a time. On a tablet that slot sits
            // 60 units above the panel bottom, and on a phone 30.
            imageConstraintSet.Connect(loginButton, ConstraintSide.Bottom, null, ConstraintSide.Bottom, SETTINGS_MENU_BOTTOM_PADDING);
            imageConstraintSet.Connect(logoutButton, ConstraintSide.Bottom, null, ConstraintSide.Bottom, SETTINGS_MENU_BOTTOM_PADDING);
            // Create-account sits 10 units above the login slot, so both guest buttons stack at
            // the bottom.
            imageConstraintSet.Connect(createAccountButton, ConstraintSide.Bottom, loginButton, ConstraintSide.Top, BUTTON_SEPARATION_MARGIN);

            imageConstraintSet.ApplyTo(sideMenuContainer);
        }

        public virtual void HideMenu()
        {
            // Click handling on the overlay is switched off before the slide-out starts. ShowMenu
            // switches it back on.
            EnableClick = false;
            hideMenuAnimation.Start();
        }

        public virtual void ShowMenu()
        {
            // The view is added to the layer on every show. RemoveFromLayer, run from the hide and
            // fade end callbacks, takes it off again.
            layerService.AddToLayer("overlay_layer", this);
            layerService.ShowLayer("overlay_layer");

            EnableClick = true;

            showMenuAnimation.Start();
        }

        public void AddItemAction(OverlayMenuItem item, Action action)
        {
            // The Dictionary indexer throws KeyNotFoundException for any item that CreateView has
            // not registered.
            itemButtons[item].SetClickAction(action);
        }

        /// <summary>
        /// A guest sees login and create-account, while a signed-in user sees logout. For example,
        /// with isGuest false and isSubscribed false, logout shows and subscribe is anchored 10
        /// units above logout's top.
        /// </summary>
        public void ChangeButtonsVisibility(bool isGuest, bool isSubscribed)
        {
            if (isGuest)
            {
                loginButton.Visibility = Visibility.Visible;
                createAccountButton.Visibility = Visibility.Visible;
                logoutButton.Visibility = Visibility.Invisible;
            }
            else
            {
                loginButton.Visibility = Visibility.Invisible;
                createAccountButton.Visibility = Visibility.Invisible;
                logoutButton.Visibility = Visibility.Visible;
            }

            if (isSubscribed)
            {
                subscribeButton.Visibility = Visibility.Invisible;
            }
            else
            {
                subscribeButton.Visibility = Visibility.Visible;
                var constrainSet = new SCConstraintSet();

                constrainSet.Clone(sideMenuContainer);

                // The top link is cleared so that the bottom link alone positions the button.
                // Repeated calls can then move it between the guest and signed-in anchors without
                // conflicting constraints.
                constrainSet.Clear(subscribeButton, ConstraintSide.Top);
                constrainSet.Connect(subscribeButton, ConstraintSide.Bottom, isGuest ? createAccountButton : logoutButton, ConstraintSide.Top, BUTTON_SEPARATION_MARGIN);

                constrainSet.ApplyTo(sideMenuContainer);
            }
        }

        public void ChangeState()
        {
            // Toggles on the field, which the setter updates immediately, so a call during an
            // animation reverses direction instead of repeating it.
            MenuState = state == State.Closed ? State.Open : State.Closed;
        }

        /// <summary>
        /// An alternative close that fades the whole overlay instead of sliding the panel. Unlike
        /// HideMenu, it leaves EnableClick unchanged.
        /// </summary>
        public void FadeMenuOut()
        {
            fadeOutMenuAnimation.Start();
        }

        public bool IsShowing()
        {
            // Reports Open as soon as the setter runs, before the show animation has finished.
            return MenuState == State.Open;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The null-conditional calls let Dispose run even when CreateView never built the
                // animations.
                showMenuAnimation?.Dispose();
                showMenuAnimation = null;
                hideMenuAnimation?.Dispose();
                hideMenuAnimation = null;
                fadeOutMenuAnimation?.Dispose();
                fadeOutMenuAnimation = null;
            }

            base.Dispose(disposing);
        }

        private IAnimation CreateFadeOutMenuAnimation()
        {
            // Animates the overlay's own alpha to 0 over 200 ms. The end callback ignores
            // wasCanceled. It restores the overlay to opacity 1 and hides the panel again, so the
            // next ShowMenu starts from the same visual state that HideMenu leaves.
            var setMenuAlphaAnimation = new AlphaAnimation(this)
            {
                Duration = 200,
                Interpolator = AnimationEasing.EaseIn,
                ToAlpha = 0f,
                OnAnimationEndAction = wasCanceled =>
                {
                    state = State.Closed;
                    RemoveFromLayer();
                    sideMenuContainer.Opacity = 0f;
                    Opacity = 1f;
                }
            };

            return setMenuAlphaAnimation;
        }

        private IAnimationSet CreateHideMenuAnimation()
        {
            // The end callback runs whether or not the set was cancelled. It resets the panel
            // opacity, marks the menu Closed and detaches the view from the layer.
            var hideSet = new AnimationSet
            {
                OnAnimationEndAction = wasCanceled =>
                {
                    sideMenuContainer.Opacity = 0f;
                    state = State.Closed;
                    RemoveFromLayer();
                }
            };

            // Slides the panel back out over TRANSITION_DURATION_MS. The target is given relative
            // to the parent, so it follows the parent's size rather than a fixed distance.
            var hideSideContainerAnimation = new TranslateAnimation(sideMenuContainer)
            {
                Duration = TRANSITION_DURATION_MS,
                Interpolator = AnimationEasing.EaseIn
            };
            hideSideContainerAnimation.TranslateFromToRelativeView(sideMenuContainer, 0f,
                sideMenuContainer.Parent, 1f, sideMenuContainer, 0f, sideMenuContainer, 0f);
            hideSet.Add(hideSideContainerAnimation);

            // Fades the backdrop to fully transparent black. No Duration is set here, unlike the
            // matching show animation.
            var hideBackgroundAnimation = new ColorPropertyAnimation(this)
            {
                PropertyGetter = () => BackgroundColor,
                PropertySetter = newColor => BackgroundColor = newColor,
                ToValue = Color.FromRGBA(0f, 0f, 0f, 0f),
                Interpolator = AnimationEasing.EaseIn
            };

            hideSet.Add(hideBackgroundAnimation);
            return hideSet;
        }

        private IAnimationSet CreateShowMenuAnimation()
        {
            var showSet = new AnimationSet
            {
                OnAnimationEndAction = wasCanceled =>
                {
                    // Only confirms the Open state; the layer was already set up by ShowMenu.
                    state = State.Open;
                }
            };

            // Has a duration of 0, so it places the panel at its off-screen start and makes it
            // fully opaque at once, ready for the timed slide.
            var showSideMenuAnimation = new MultiAnimation(sideMenuContainer)
            {
                Duration = 0,
                ToAlpha = 1f
            };
            showSideMenuAnimation.TranslateFromToRelativeView(sideMenuContainer.Parent, 1f, sideMenuContainer.Parent,
                1f, sideMenuContainer, 0f, sideMenuContainer, 0f);
            showSet.Add(showSideMenuAnimation);

            // Brings the panel back onto the screen over TRANSITION_DURATION_MS, with offsets
            // given relative to the panel's own size.
            var showSideContainerAnimation = new TranslateAnimation(sideMenuContainer)
            {
                Duration = TRANSITION_DURATION_MS,
                Interpolator = AnimationEasing.EaseIn
            };
            showSideContainerAnimation.TranslateFromToRelativeView(sideMenuContainer, 0f, sideMenuContainer, -1f,
                sideMenuContainer, 0f, sideMenuContainer, 0f);
            showSet.Add(showSideContainerAnimation);

            // Darkens the backdrop to black at alpha 0.5 over TRANSITION_DURATION_MS. It starts
            // from the current BackgroundColor: the themed Background colour on the first show,
            // and transparent black after a hide.
            var showBackgroundAnimation = new ColorPropertyAnimation(this)
            {
                Duration = TRANSITION_DURATION_MS,
                PropertyGetter = () => BackgroundColor,
                PropertySetter = newColor => BackgroundColor = newColor,
                ToValue = Color.FromRGBA(0f, 0f, 0f, 0.5f),
                Interpolator = AnimationEasing.EaseIn
            };

            showSet.Add(showBackgroundAnimation);

            return showSet;
        }

        private void RemoveFromLayer()
        {
            // The layer name must match the one used in ShowMenu. The view is removed from the
            // layer and the layer is then hidden.
            layerService.GetLayer("overlay_layer").RemoveChild(this);
            layerService.HideLayer("overlay_layer");
        }
    }
}

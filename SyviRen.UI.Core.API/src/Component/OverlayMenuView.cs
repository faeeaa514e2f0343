/*
 * Builds a full-screen overlay with a dimmed backdrop and a side panel holding a logo area, four
 * text items and account buttons, and animates it open and closed on a named layer. CreateView
 * must run first: it creates every child, the three animations and the constraint layout, and the
 * other methods use the fields it fills. Setting MenuState starts the show or hide animation; each
 * animation's end handler also writes the state, and the hide and fade-out handlers take the view
 * off the layer that ShowMenu put it on. ChangeButtonsVisibility switches the buttons between
 * guest and signed-in sets and re-anchors the subscribe button.
 */
using Communication.Galaxie;
using SyviRen.UI.Core.API.Values;
using SyviRen.UI.Core.API.Values.ColorGetters;
using Cyrodor.UI.Core.API.Animation;
using Cyrodor.UI.Core.API.Animation.Implementation;
using Cyrodor.UI.Core.API.Graphic;
using Cyrodor.UI.Core.API.Property.Interface;
using Cyrodor.UI.Core.API.Service;
using Cyrodor.UI.Core.API.UIElement;
using Cyrodor.UI.Core.API.UIElement.Container;
using Cyrodor.UI.Core.API.Utils;
using System;
using Images = SyviRen.UI.Core.Resources.Res.ImagesColoreado1;
using Strings = SyviRen.UI.Core.Resources.Strings;

namespace SyviRen.UI.Core.API.Component
{
  public class OverlayMenuView : ConstraintContainer, IOverlayMenuView
  {
    /// <summary>
    /// Slide duration in milliseconds for the show and hide translations and the show backdrop
    /// fade.
    /// </summary>
    public const int TRANSITION_DURATION_MS = 250;

    /// <summary>
    /// Vertical gap in pixels between stacked account buttons.
    /// </summary>
    private const int BUTTON_SEPARATION_MARGIN = 10;
    // 60 for tablet, 30 for phone
    private static readonly int SETTINGS_MENU_BOTTOM_PADDING = DeviceUtils.IsTablet ? 60 : 30;
    private const int SETTINGS_MENU_SIDE_PADDING = 20;
    private const int SETTINGS_MENU_TOP_PADDING = 20;
    private const int SETTINGS_TEXT_BUTTON_HEIGHT = 55;
    /// <summary>
    /// Fraction of the panel height where the horizontal guideline sits; the logo area fills
    /// everything above it.
    /// </summary>
    private const float SETTINGS_TITLE_PERCENTAGE = 0.25f;
    private const int WIDTH_OVERLAY_MENU_TABLET = 400;
    private const float WIDTH_PERCENT_OVERLAY_MENU_PHONE = 0.75f;
    private const string OVERLAY_LAYER = "overlay_layer";
    /// <summary>
    /// Maps each menu item to its element so AddItemAction can attach handlers by enum value;
    /// filled only by CreateView.
    /// </summary>
    private readonly System.Collections.Generic.Dictionary<OverlayMenuItem, IUIElement> itemButtons = new System.Collections.Generic.Dictionary<OverlayMenuItem, IUIElement>();

    private readonly ILayerService layerService;
    private State state = State.Closed;
    private IButtonElement createAccountButton;
    private IAnimation fadeOutMenuAnimation;
    private IAnimationSet hideMenuAnimation;
    private IButtonElement loginButton;
    private IButtonElement logoutButton;
    private IAnimationSet showMenuAnimation;

    private ConstraintContainer sideMenuContainer;
    private IButtonElement subscribeButton;

    public OverlayMenuView(ILayerService layerService)
    {
      // A null service is rejected here because every show and hide path calls it.
      this.layerService = layerService ?? throw new ArgumentNullException(nameof(layerService));
    }

    public State MenuState
    {
      get => state;
      set
      {
        // The field is written before the animation starts, so IsShowing reports the new value at
        // once; the end handlers write it again when the animation finishes. Assigning the current
        // value again restarts that animation.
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

    /// <summary>
    /// Calling this twice throws, because Dictionary.Add rejects the item keys already registered
    /// by the first call.
    /// </summary>
    public virtual void CreateView()
    {
      var isGalaxie = AppType.Brand == AppBrand.GalaxieKaraoke;
      IOverlayMenuColors colors = OverlayMenuColors.GetInstance();

      // A click on the backdrop, outside the panel, closes the menu through the MenuState setter.
      SetClickAction(() => MenuState = State.Closed);

      WidthMode = SizeMode.MatchParent;
      HeightMode = SizeMode.MatchParent;
      BackgroundColor = colors.Background;

      // The panel starts fully transparent; the show animation makes it opaque before it slides.
      sideMenuContainer = new ConstraintContainer
      {
        HeightMode = SizeMode.MatchParent,
        BackgroundColor = colors.SideMenuBackground,
        EnableClick = true,
        Opacity = 0f,
        HorizontalLayoutGravity = LayoutGravity.Right
      };

      // Phones get 75% of the overlay width; tablets a fixed 400.
      if (!DeviceUtils.IsTablet)
      {
        sideMenuContainer.WidthPercent = WIDTH_PERCENT_OVERLAY_MENU_PHONE;
      }
      else
      {
        sideMenuContainer.Width = WIDTH_OVERLAY_MENU_TABLET;
      }

      AddChild(sideMenuContainer);

      var titleGuideline = new GuidelineElement
      {
        PercentMargin = SETTINGS_TITLE_PERCENTAGE,
        Orientation = Orientation.Horizontal
      };
      sideMenuContainer.AddChild(titleGuideline);

      var imageContainer = new UIElement.UIElement
      {
        HeightMode = SizeMode.FixedSize,
        WidthMode = SizeMode.MatchParent,
        BackgroundColor = colors.ImageContainerBackground
      };
      sideMenuContainer.AddChild(imageContainer);

      var logo = new ImageElement
      {
        WidthMode = SizeMode.MatchParent,
        HeightMode = SizeMode.FixedSize,
        Image = Cyrodor.UI.Core.API.UIElement.Image.FromResource(AppType.Brand == AppBrand.GalaxieKaraoke
          ? Images.Logos
          : Images.LogoSyviRenSk),
        PaddingLeft = SETTINGS_MENU_SIDE_PADDING,
        PaddingRight = SETTINGS_MENU_SIDE_PADDING
      };
      sideMenuContainer.AddChild(logo);

      // Items
      var accountAndSettings = new OverlayMenuItemButton
      {
        WidthMode = SizeMode.MatchParent,
        Height = SETTINGS_TEXT_BUTTON_HEIGHT,
        PaddingLeft = SETTINGS_MENU_SIDE_PADDING,
        PaddingRight = SETTINGS_MENU_SIDE_PADDING
      };
      // Each item's label is upper-cased whatever the brand; only the bottom buttons vary by
      // brand.
      accountAndSettings.CreateView(Strings.AccountAndSettings.ToUpper());
      itemButtons.Add(OverlayMenuItem.AccountAndSettings, accountAndSettings);
      sideMenuContainer.AddChild(accountAndSettings);

      var faq = new OverlayMenuItemButton
      {
        WidthMode = SizeMode.MatchParent,
        Height = SETTINGS_TEXT_BUTTON_HEIGHT,
        PaddingLeft = SETTINGS_MENU_SIDE_PADDING,
        PaddingRight = SETTINGS_MENU_SIDE_PADDING
      };
      faq.CreateView(Strings.Faq.ToUpper());
      itemButtons.Add(OverlayMenuItem.FAQ, faq);
      sideMenuContainer.AddChild(faq);

      var contactUs = new OverlayMenuItemButton
      {
        WidthMode = SizeMode.MatchParent,
        Height = SETTINGS_TEXT_BUTTON_HEIGHT,
        PaddingLeft = SETTINGS_MENU_SIDE_PADDING,
        PaddingRight = SETTINGS_MENU_SIDE_PADDING
      };
      contactUs.CreateView(Strings.ContactUs.ToUpper());
      itemButtons.Add(OverlayMenuItem.ContactUs, contactUs);
      sideMenuContainer.AddChild(contactUs);

      var about = new OverlayMenuItemButton
      {
        WidthMode = SizeMode.MatchParent,
        Height = SETTINGS_TEXT_BUTTON_HEIGHT,
        PaddingLeft = SETTINGS_MENU_SIDE_PADDING,
        PaddingRight = SETTINGS_MENU_SIDE_PADDING
      };
      about.CreateView(Strings.About.ToUpper());
      itemButtons.Add(OverlayMenuItem.About, about);
      sideMenuContainer.AddChild(about);

      // Buttons
      subscribeButton = new ButtonElement(ButtonStyle.GradientBackground)
      {
        Text = isGalaxie ? Strings.SubscribeNowButtonText : Strings.SubscribeNow.ToUpper(),
        CornerRadius = StyleGetters.Component.GenericButtonStyle.GetInstance().CornerRadius,
        MarginLeft = 20,
        MarginRight = 20,
        Visibility = Visibility.Hidden
      };
      itemButtons.Add(OverlayMenuItem.Subscribe, subscribeButton);
      sideMenuContainer.AddChild(subscribeButton);

      createAccountButton = new ButtonElement(ButtonStyle.ColoredBorder)
      {
        Text = isGalaxie ? Strings.CreateAccountButtonText : Strings.CreateAccountButtonText.ToUpper(),
        CornerRadius = StyleGetters.Component.GenericButtonStyle.GetInstance().CornerRadius,
        MarginLeft = 20,
        MarginRight = 20,
        Visibility = Visibility.Hidden
      };
      itemButtons.Add(OverlayMenuItem.CreateAccount, createAccountButton);
      sideMenuContainer.AddChild(createAccountButton);

      loginButton = new ButtonElement(ButtonStyle.ColoredBorder)
      {
        Text = isGalaxie ? Strings.AccountLogin : Strings.AccountLogin.ToUpper(),
        CornerRadius = StyleGetters.Component.GenericButtonStyle.GetInstance().CornerRadius,
        MarginLeft = 20,
        MarginRight = 20,
        Visibility = Visibility.Hidden
      };
      itemButtons.Add(OverlayMenuItem.LogIn, loginButton);
      sideMenuContainer.AddChild(loginButton);

      logoutButton = new ButtonElement(ButtonStyle.ColoredBorder)
      {
        Text = isGalaxie ? Strings.Logout : Strings.Logout.ToUpper(),
        CornerRadius = StyleGetters.Component.GenericButtonStyle.GetInstance().CornerRadius,
        MarginLeft = 20,
        MarginRight = 20,
        Visibility = Visibility.Hidden
      };
      itemButtons.Add(OverlayMenuItem.LogOut, logoutButton);
      sideMenuContainer.AddChild(logoutButton);

      // Animations are built after the children exist because they capture sideMenuContainer and
      // its Parent.
      showMenuAnimation = CreateShowMenuAnimation();
      hideMenuAnimation = CreateHideMenuAnimation();
      fadeOutMenuAnimation = CreateFadeOutMenuAnimation();

      var constraintSet = new SCConstraintSet();
      // Cloning copies the panel's current constraints so the connections below are added on top
      // of them.
      constraintSet.Clone(sideMenuContainer);

      constraintSet.ConstrainHeight(imageContainer, -1);
      constraintSet.ConstrainHeight(logo, -1);

      constraintSet.CenterHorizontally(logo, imageContainer);

      // The logo area runs from the panel top down to the guideline, i.e. the top 25% of the panel
      // height.
      constraintSet.Connect(imageContainer, ConstraintSide.Top, null, ConstraintSide.Top);
      constraintSet.Connect(imageContainer, ConstraintSide.Bottom, titleGuideline, ConstraintSide.Top);

      constraintSet.Connect(logo, ConstraintSide.Top, imageContainer, ConstraintSide.Top);
      constraintSet.Connect(logo, ConstraintSide.Bottom, imageContainer, ConstraintSide.Bottom);

      // The four items form a chain: the first sits 20 below the guideline and each next one
      // directly under the previous.
      constraintSet.Connect(accountAndSettings, ConstraintSide.Top, titleGuideline,
        ConstraintSide.Bottom, SETTINGS_MENU_TOP_PADDING);
      constraintSet.Connect(faq, ConstraintSide.Top, accountAndSettings, ConstraintSide.Bottom);
      constraintSet.Connect(contactUs, ConstraintSide.Top, faq, ConstraintSide.Bottom);
      constraintSet.Connect(about, ConstraintSide.Top, contactUs, ConstraintSide.Bottom);

      // Login and logout share the same bottom slot (60 from the bottom on tablet, 30 on phone);
      // only one is made visible at a time.
      constraintSet.Connect(loginButton, ConstraintSide.Bottom, null, ConstraintSide.Bottom,
        SETTINGS_MENU_BOTTOM_PADDING);
      constraintSet.Connect(logoutButton, ConstraintSide.Bottom, null, ConstraintSide.Bottom,
        SETTINGS_MENU_BOTTOM_PADDING);
      // Create-account sits 10 above the login button; it has no link to logout.
      constraintSet.Connect(createAccountButton, ConstraintSide.Bottom, loginButton, ConstraintSide.Top,
        BUTTON_SEPARATION_MARGIN);

      constraintSet.ApplyTo(sideMenuContainer);
    }

    public virtual void HideMenu()
    {
      // Clicks are turned off first so backdrop taps during the slide-out cannot fire the close
      // action again.
      EnableClick = false;
      hideMenuAnimation.Start();
    }

    public virtual void ShowMenu()
    {
      // The view is added to the layer on every show because both hide paths remove it; the layer
      // is shown before animating so the motion is visible.
      layerService.AddToLayer(OVERLAY_LAYER, this);
      layerService.ShowLayer(OVERLAY_LAYER);
      EnableClick = true;
      showMenuAnimation.Start();
    }

    public void AddItemAction(OverlayMenuItem item, Action action)
    {
      // Throws KeyNotFoundException if CreateView has not run, since the dictionary is empty until
      // then.
      itemButtons[item].SetClickAction(action);
    }

    public void ChangeButtonsVisibility(bool isGuest, bool isSubscribed)
    {
      // Guests see login and create-account; signed-in users see only logout.
      if (isGuest)
      {
        loginButton.Visibility = Visibility.Visible;
        createAccountButton.Visibility = Visibility.Visible;
        logoutButton.Visibility = Visibility.Hidden;
      }
      else
      {
        loginButton.Visibility = Visibility.Hidden;
        createAccountButton.Visibility = Visibility.Hidden;
        logoutButton.Visibility = Visibility.Visible;
      }
      
      if (isSubscribed)
      {
        subscribeButton.Visibility = Visibility.Hidden;
      }
      else
      {
        // The subscribe button's top is re-anchored on every call because the button it hangs
        // under depends on isGuest: create-account for guests, logout otherwise, with a 10 gap.
        subscribeButton.Visibility = Visibility.Visible;

        var constraintSet = new SCConstraintSet();
        constraintSet.Clone(sideMenuContainer);
        // Create new constraint
        constraintSet.Clear(subscribeButton, ConstraintSide.Top);
        constraintSet.Connect(subscribeButton, ConstraintSide.Top, (isGuest ? createAccountButton : logoutButton),
          ConstraintSide.Bottom, BUTTON_SEPARATION_MARGIN);
        constraintSet.ApplyTo(sideMenuContainer);
      }
    }

    public void ChangeState()
    {
      // Toggle: Closed becomes Open and any other value becomes Closed, each through the setter so
      // the matching animation runs.
      MenuState = MenuState == State.Closed ? State.Open : State.Closed;
    }

    public void FadeMenuOut()
    {
      // Unlike HideMenu this fades the whole overlay, backdrop included, and leaves EnableClick
      // unchanged.
      fadeOutMenuAnimation.Start();
    }

    public bool IsShowing()
    {
      return MenuState == State.Open;
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing)
      {
        // Each animation is disposed and nulled before the base disposal; the null checks let this
        // run even if CreateView never did.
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
      // Alpha goes to 0 over 200 ms on the whole view, not on the panel.
      IAnimation animation = new AlphaAnimation(this)
      {
        Duration = 200,
        Interpolator = AnimationEasing.AccelerateDecelerate,
        ToAlpha = 0f,
        OnAnimationEndAction = wasCanceled =>
        {
          // The state field is set directly, bypassing the setter, so no hide animation is
          // triggered on top of the fade.
          state = State.Closed;
          RemoveFromLayer();

          // Panel opacity goes back to 0 and view opacity to 1 so the next ShowMenu starts from
          // the same look as a fresh CreateView.
          sideMenuContainer.Opacity = 0f;
          Opacity = 1f;
        }
      };

      return animation;
    }

    private IAnimationSet CreateHideMenuAnimation()
    {
      var animationGroup = new AnimationSet
      {
        OnAnimationEndAction = wasCanceled =>
        {
          // Only after the slide and backdrop fade end is the panel made transparent and the view
          // detached from the layer.
          sideMenuContainer.Opacity = 0f;
          state = State.Closed;
          RemoveFromLayer();
        }
      };

      var animation = new TranslateAnimation(sideMenuContainer)
      {
        Duration = TRANSITION_DURATION_MS,
        Interpolator = AnimationEasing.AccelerateDecelerate
      };

      // Moves the panel horizontally with the parent as the reference for the end point; all
      // vertical arguments are 0f, so it never moves up or down.
      animation.TranslateFromToRelativeView(sideMenuContainer, 0f,
        sideMenuContainer.Parent, 1f, sideMenuContainer, 0f,
        sideMenuContainer, 0f);

      animationGroup.Add(animation);

      // Fades the backdrop to fully transparent black; no Duration is set on it here.
      IAnimation colorAnimation = new ColorPropertyAnimation(this)
      {
        PropertyGetter = () => BackgroundColor,
        PropertySetter = newColor => BackgroundColor = newColor,
        ToValue = Color.FromRGBA(0f, 0f, 0f, 0f),
        Interpolator = AnimationEasing.AccelerateDecelerate
      };

      animationGroup.Add(colorAnimation);

      return animationGroup;
    }

    private IAnimationSet CreateShowMenuAnimation()
    {
      var animationGroup = new AnimationSet
      {
        OnAnimationEndAction = wasCanceled => { state = State.Open; }
      };

      // A zero-duration step that makes the panel opaque and places it at its start offset in one
      // frame, so the slide below begins there and not at its layout position.
      var alphaAnimation = new MultiAnimation(sideMenuContainer)
      {
        Duration = 0,
        ToAlpha = 1f
      };

      alphaAnimation.TranslateFromToRelativeView(
        sideMenuContainer.Parent, 1f,
        sideMenuContainer.Parent, 1f,
        sideMenuContainer, 0f,
        sideMenuContainer, 0f);

      animationGroup.Add(alphaAnimation);

      var animation = new TranslateAnimation(sideMenuContainer)
      {
        Duration = TRANSITION_DURATION_MS,
        Interpolator = AnimationEasing.AccelerateDecelerate
      };

      // Slides the panel horizontally by its own width in the negative direction, with no vertical
      // movement.
      animation.TranslateFromToRelativeView(sideMenuContainer, 0f,
        sideMenuContainer, -1f, sideMenuContainer, 0f,
        sideMenuContainer, 0f);

      animationGroup.Add(animation);

      // Dims the backdrop to black at 50% alpha over the same 250 ms as the slide.
      IAnimation colorAnimation = new ColorPropertyAnimation(this)
      {
        Duration = TRANSITION_DURATION_MS,
        PropertyGetter = () => BackgroundColor,
        PropertySetter = newColor => BackgroundColor = newColor,
        ToValue = Color.FromRGBA(0f, 0f, 0f, 0.5f),
        Interpolator = AnimationEasing.AccelerateDecelerate
      };

      animationGroup.Add(colorAnimation);

      return animationGroup;
    }

    private void RemoveFromLayer()
    {
      // Removes this view from the layer before hiding the layer, undoing both steps of ShowMenu.
      layerService.GetLayer(OVERLAY_LAYER).RemoveChild(this);
      layerService.HideLayer(OVERLAY_LAYER);
    }
  }
}

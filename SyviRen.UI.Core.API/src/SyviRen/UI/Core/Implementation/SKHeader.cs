namespace SyviRen.UI.Core.Implementation
{
    using System;
    using Communication.Galaxie;
    using SyviRen.UI.Core.API;
    using SyviRen.UI.Core.API.Values;
    using SyviRen.UI.Core.API.Values.ColorGetters;
    using SyviRen.UI.Core.API.Values.StyleGetters.Component;
    using SyviRen.UI.Core.Resources;
    using Cyrodor.UI.Core.API.Property.Interface;
    using Cyrodor.UI.Core.API.UIElement;
    using Cyrodor.UI.Core.API.UIElement.Container;
    using Cyrodor.UI.Core.API.Utils;
    using Strings = SyviRen.UI.Core.Resources.Strings;

    /// <summary>
    /// Header UIElement in SKUI.
    /// </summary>
    public class SKHeader : HeaderElement
    {
        /// <summary>
        /// Icon for the burger menu button in the header.
        /// </summary>
        private IImageButtonElement burgerButton;

        /// <summary>
        /// Click action for the burger menu button in the header.
        /// </summary>
        private Action burgerButtonAction;

        /// <summary>
        /// True if the burger menu button is displayed.
        /// </summary>
        private bool burgerButtonVisible;

        /// <summary>
        /// Implementation of IClick for the create account button in the header.
        /// </summary>
        private Action createAccountButtonAction;

        /// <summary>
        /// True if the create account button is displayed.
        /// </summary>
        private bool createAccountButtonVisible;

        /// <summary>
        /// Icon for the subscribe or create button in the header.
        /// </summary>
        private IButtonElement createSubscribeButton;

        /// <summary>
        /// Container holding the karaoke logo in the header.
        /// </summary>
        private ConstraintContainer karaokeLogoContainer;

        /// <summary>
        /// True if the karaoke logo is displayed.
        /// </summary>
        private bool karaokeLogoVisible;

        /// <summary>
        /// Icon for the menu button in the header.
        /// </summary>
        private IImageButtonElement overlayMenuButton;

        /// <summary>
        /// Implementation of IClick for the overlay button in the header.
        /// </summary>
        private Action overlayMenuButtonAction;

        /// <summary>
        /// True if the overlay button is displayed.
        /// </summary>
        private bool overlayMenuButtonVisible;

        /// <summary>
        /// Implementation of IClick for the subscribe button in the header.
        /// </summary>
        private Action subscribeButtonAction;

        /// <summary>
        /// True if the subscribe button is displayed.
        /// </summary>
        private bool subscribeButtonVisible;

        /// <summary>
        /// Initializes a new instance of the <see cref="SKHeader"/> class.
        /// </summary>
        /// <param name="aDefaultBack">[nullable] String containing the path to the default back asset.</param>
        /// <param name="aDefaultBackPressed">[nullable] String containing the path to the pressed back asset.</param>
        public SKHeader(string aDefaultBack, string aDefaultBackPressed)
            : base(aDefaultBack, aDefaultBackPressed)
        {
            // Only the SM brand overrides the base title style, with a bold 16-point white font;
            // other brands keep the base default.
            if (AppType.Brand == AppBrand.SM)
            {
                DefaultTitleStyle.Font = Fonts.BOLD.WithSize(16);
                DefaultTitleStyle.TextColor = Colors.WhiteColor;
            }
        }

        /// <summary>
        /// Gets or sets the burger menu button action.
        /// </summary>
        /// <value>Click action for the burger menu button.</value>
        public Action BurgerButtonAction
        {
            get
            {
                return this.burgerButtonAction;
            }

            // The action is pushed to the button at once, so this setter relies on
            // CreateHeaderLayout having already created burgerButton; before that it throws.
            set
            {
                this.burgerButtonAction = value;
                this.burgerButton.SetClickAction(value, true);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the burger menu button element is visible.
        /// </summary>
        /// <value>True if the burger menu button is visible, false otherwise.</value>
        public bool BurgerButtonVisible
        {
            get
            {
                return this.burgerButtonVisible;
            }

            // Setting the same value again is a no-op, so the header layout is not rebuilt
            // needlessly.
            set
            {
                if (value != this.burgerButtonVisible)
                {
                    this.burgerButtonVisible = value;
                    this.UpdateConstraints();
                }
            }
        }

        /// <summary>
        /// Gets or sets the create account button action.
        /// </summary>
        /// <value>Implementation of IClick for the create account button action.</value>
        public Action CreateAccountButtonAction
        {
            get
            {
                return this.createAccountButtonAction;
            }

            // The create-account and subscribe actions share one button, so the action is only
            // bound while that mode is visible; otherwise it is stored and bound later when the
            // mode is turned on.
            set
            {
                this.createAccountButtonAction = value;

                if (this.CreateAccountButtonVisible)
                {
                    this.createSubscribeButton.SetClickAction(value, true);
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the create account button element is visible.
        /// </summary>
        /// <value>True if the create account button is visible, false otherwise.</value>
        public bool CreateAccountButtonVisible
        {
            get
            {
                return this.createAccountButtonVisible;
            }

            // Create-account and subscribe are mutually exclusive: turning this on clears the
            // subscribe flag directly (bypassing its setter) and takes over the shared button's
            // text and action. Turning it off leaves the button's text and action as they were;
            // only the layout hides it.
            set
            {
                if (value != this.createAccountButtonVisible)
                {
                    this.createAccountButtonVisible = value;

                    if (this.createAccountButtonVisible)
                    {
                        this.subscribeButtonVisible = false;

                        // The SD brand keeps the string's own casing; all other brands show it in
                        // upper case.
                        this.createSubscribeButton.Text = AppType.Brand == AppBrand.SD ? Strings.CreateAccountButtonText : Strings.CreateAccountButtonText.ToUpper();
                        this.createSubscribeButton.SetClickAction(this.CreateAccountButtonAction, true);
                    }

                    this.UpdateConstraints();
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the karaoke logo element is visible.
        /// </summary>
        /// <value>True if the karaoke logo is visible, false otherwise.</value>
        public bool KaraokeLogoVisible
        {
            get
            {
                return this.karaokeLogoVisible;
            }

            set
            {
                if (value != this.karaokeLogoVisible)
                {
                    this.karaokeLogoVisible = value;
                    this.UpdateConstraints();
                }
            }
        }

        /// <summary>
        /// Gets or sets the overlay menu button action.
        /// </summary>
        /// <value>Implementation of IClick for the overlay menu button action.</value>
        public Action OverlayMenuButtonAction
        {
            get
            {
                return this.overlayMenuButtonAction;
            }

            // Like the burger action, this writes to the button immediately and needs
            // overlayMenuButton to exist first.
            set
            {
                this.overlayMenuButtonAction = value;
                this.overlayMenuButton.SetClickAction(value, true);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the overlay menu button element is visible.
        /// </summary>
        /// <value>True if the overlay menu button is visible, false otherwise.</value>
        public bool OverlayMenuButtonVisible
        {
            get
            {
                return this.overlayMenuButtonVisible;
            }

            set
            {
                if (value != this.overlayMenuButtonVisible)
                {
                    this.overlayMenuButtonVisible = value;
                    this.UpdateConstraints();
                }
            }
        }

        /// <summary>
        /// Gets or sets the subscribe button action.
        /// </summary>
        /// <value>Implementation of IClick for the subscribe button action.</value>
        public Action SubscribeButtonAction
        {
            get
            {
                return this.subscribeButtonAction;
            }

            set
            {
                this.subscribeButtonAction = value;

                if (this.SubscribeButtonVisible)
                {
                    this.createSubscribeButton.SetClickAction(value, true);
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the subscribe button element is visible.
        /// </summary>
        /// <value>True if the subscribe button is visible, false otherwise.</value>
        public bool SubscribeButtonVisible
        {
            get
            {
                return this.subscribeButtonVisible;
            }

            // Mirror of CreateAccountButtonVisible: turning this on clears the create-account flag
            // and rebinds the shared button to the subscribe text and action.
            set
            {
                if (value != this.subscribeButtonVisible)
                {
                    this.subscribeButtonVisible = value;

                    if (this.subscribeButtonVisible)
                    {
                        this.createAccountButtonVisible = false;

                        this.createSubscribeButton.Text = AppType.Brand == AppBrand.SD ? Strings.SubscribeNowButtonText : Strings.SubscribeNowButtonText.ToUpper();
                        this.createSubscribeButton.SetClickAction(this.SubscribeButtonAction, true);
                    }

                    this.UpdateConstraints();
                }
            }
        }

        /// <summary>
        /// Inits the layout of the element.
        /// </summary>
        /// Adds the logo, Title, Buttons and sets the constraints between the headers elements.
        protected override void CreateHeaderLayout()
        {
            // The base layout runs first, because the containers it creates are removed and
            // re-added at the end of this method.
            base.CreateHeaderLayout();

            this.overlayMenuButton = new ImageButtonElement
            {
                Image = Images.ButtonSetting,
                HeightMode = SizeMode.MATCH_CONTAINER,
                PaddingRight = 12,
                PaddingLeft = 12,
            };

            // On tablets the settings button gets the fixed tab height as its width; on phones it
            // sizes to its image.
            if (DeviceUtils.IsTablet)
            {
                this.overlayMenuButton.Width = Dimensions.TAB_HEIGHT;
            }
            else
            {
                this.overlayMenuButton.WidthMode = SizeMode.WRAP_CONTENT;
            }

            this.burgerButton = new ImageButtonElement
            {
                Image = Images.MenuBurger,
                HeightMode = SizeMode.MATCH_CONTAINER,
                PaddingRight = 12,
                PaddingLeft = 12,
                Width = Dimensions.TAB_HEIGHT,
            };

            // Button style and corner radius depend on brand: SD uses the gradient style with
            // rounded ends (radius 13 or 12, about half the 26 or 24 height); other brands use
            // nearly square corners of 3 or 2.
            this.createSubscribeButton = new ButtonElement(AppType.Brand == AppBrand.SD ? ButtonStyle.GradientBackground : ButtonStyle.GradientBackgroundButBlackWeight)
            {
                Height = DeviceUtils.IsTablet ? 26 : 24,
                WidthMode = SizeMode.WRAP_CONTENT,
                HorizontalLayoutGravity = LayoutGravity.CENTER_VERTICAL,
                PaddingLeft = GenericButtonStyle.GetInstance().PaddingLeft,
                PaddingRight = GenericButtonStyle.GetInstance().PaddingRight,
                Font = Fonts.BOLD.WithSize(FontDimensions.SMALL_FONT_SIZE),
                Text = string.Empty,
                CornerRadius = AppType.Brand == AppBrand.SD ? (DeviceUtils.IsTablet ? 13 : 12) : (DeviceUtils.IsTablet ? 3 : 2),
            };

            var homeStyle = HomeColors.GetInstance();

            // GONE_IF_NO_CONTENT lets the container collapse to no width when it has no children.
            this.karaokeLogoContainer = new ConstraintContainer
            {
                HeightMode = SizeMode.MATCH_CONTAINER,
                WidthMode = SizeMode.GONE_IF_NO_CONTENT,
            };

            var logoElement = new ImageElement
            {
                Image = Cyrodor.UI.Core.API.UIElement.Image.FromResource(Images.SyviRenLogoBw),
                WidthMode = SizeMode.WRAP_CONTENT,
                HeightMode = SizeMode.MATCH_CONTAINER,
                PaddingTop = 10,
                PaddingBottom = 10,
                EnableClick = false,
            };

            this.karaokeLogoContainer.AddChild(logoElement);

            // SD lays out two logos with a partner label between them; the label takes the width
            // left over between the two images.
            if (AppType.Brand == AppBrand.SD)
            {
                logoElement.PaddingLeft = 10;

                // Partner label placed between the two logos.
                var partnerLabel = new TextElement
                {
                    Text = Strings.PartnerLabel,
                    Font = Fonts.LIGHT.WithSize(FontDimensions.XXSMALL_FONT_SIZE),
                    TextColor = homeStyle.HeaderText,
                    TextAlignment = Cyrodor.UI.Core.API.Style.Interface.TextAlignment.CENTER_RIGHT,
                    Lines = 2,
                };

                this.karaokeLogoContainer.AddChild(partnerLabel);

                var tordaRexLogo = new ImageElement
                {
                    Image = Cyrodor.UI.Core.API.UIElement.Image.FromResource(Images.TordaRexLogoHeader),
                    WidthMode = SizeMode.WRAP_CONTENT,
                    HeightMode = SizeMode.MATCH_CONTAINER,
                    PaddingTop = 10,
                    PaddingBottom = 10,
                    PaddingRight = 10,
                };

                this.karaokeLogoContainer.AddChild(tordaRexLogo);

                // Partner logo - constraints
                var tordaRexLogoSet = new SCConstraintSet();
                tordaRexLogoSet.Clone(this.karaokeLogoContainer);
                tordaRexLogoSet.Connect(tordaRexLogo, ConstraintSide.LEFT, null, ConstraintSide.LEFT, 0);
                tordaRexLogoSet.Connect(logoElement, ConstraintSide.RIGHT, null, ConstraintSide.RIGHT, 0);
                // A width of -1 lets the constraints between the two logos set the label's width
                // instead of a fixed size.
                tordaRexLogoSet.ConstrainWidth(partnerLabel, -1);
                tordaRexLogoSet.Connect(partnerLabel, ConstraintSide.LEFT, tordaRexLogo, ConstraintSide.RIGHT, 0);
                tordaRexLogoSet.Connect(partnerLabel, ConstraintSide.RIGHT, logoElement, ConstraintSide.LEFT, 0);
                tordaRexLogoSet.CenterVertically(partnerLabel);
                tordaRexLogoSet.ApplyTo(this.karaokeLogoContainer);
            }
            else
            {
                var karaokeLogoSet = new SCConstraintSet();
                karaokeLogoSet.Clone(this.karaokeLogoContainer);

                // On tablets the single logo is centred; on phones it is pinned to the left edge.
                if (DeviceUtils.IsTablet)
                {
                    karaokeLogoSet.CenterHorizontally(logoElement);
                }
                else
                {
                    karaokeLogoSet.Connect(logoElement, ConstraintSide.LEFT, null, ConstraintSide.LEFT, 0);
                }

                karaokeLogoSet.ApplyTo(this.karaokeLogoContainer);
            }

            // The containers are removed and re-added so the title comes first in child order and
            // the side containers come after it, presumably drawing above the full-width title.
            this.RemoveChild(this.LeftContainer);
            this.RemoveChild(this.TitleContainer);
            this.RemoveChild(this.RightContainer);

            this.AddChild(this.TitleContainer);
            this.AddChild(this.LeftContainer);
            this.AddChild(this.RightContainer);
        }

        /// <summary>
        /// Sets the constraints between the headers elements.
        /// </summary>
        protected override void CreateRelations()
        {
            var set = new SCConstraintSet();
            set.Clone(this);

            set.Connect(this.LeftContainer, ConstraintSide.LEFT, null, ConstraintSide.LEFT, 0);

            set.Connect(this.TitleContainer, ConstraintSide.LEFT, null, ConstraintSide.LEFT, 0);
            set.Connect(this.TitleContainer, ConstraintSide.RIGHT, null, ConstraintSide.RIGHT, 0);
            // The title spans the whole header width; a width of -1 leaves the size to the left
            // and right edge constraints.
            set.ConstrainWidth(this.TitleContainer, -1);

            set.Connect(this.RightContainer, ConstraintSide.RIGHT, null, ConstraintSide.RIGHT, 0);

            set.ApplyTo(this);
        }

        /// <summary>
        /// Update the header layout when elements are visible.
        /// </summary>
        private void UpdateConstraints()
        {
            this.UpdateUIElement(this.karaokeLogoContainer, this.KaraokeLogoVisible);
            this.UpdateUIElement(this.burgerButton, this.BurgerButtonVisible);
            // The side containers are always re-added so they stay after the toggled buttons in
            // child order.
            this.UpdateUIElement(this.LeftContainer, true);
            this.UpdateUIElement(this.RightContainer, true);
            this.UpdateUIElement(this.overlayMenuButton, this.OverlayMenuButtonVisible);
            this.UpdateUIElement(this.createSubscribeButton, this.CreateAccountButtonVisible || this.SubscribeButtonVisible);

            var constraintsSet = new SCConstraintSet();
            constraintsSet.Clone(this);

            if (this.BurgerButtonVisible)
            {
                constraintsSet.Connect(this.burgerButton, ConstraintSide.LEFT, null, ConstraintSide.LEFT, 0);
                constraintsSet.Connect(this.LeftContainer, ConstraintSide.LEFT, this.burgerButton, ConstraintSide.RIGHT, 0);
            }
            else
            {
                constraintsSet.Connect(this.LeftContainer, ConstraintSide.LEFT, null, ConstraintSide.LEFT, 0);
            }

            if (this.OverlayMenuButtonVisible)
            {
                constraintsSet.Connect(this.overlayMenuButton, ConstraintSide.RIGHT, null, ConstraintSide.RIGHT, 0);
                constraintsSet.Connect(this.RightContainer, ConstraintSide.RIGHT, this.overlayMenuButton, ConstraintSide.LEFT, 0);
            }
            else
            {
                constraintsSet.Connect(this.RightContainer, ConstraintSide.RIGHT, null, ConstraintSide.RIGHT, 0);
            }

            if (this.CreateAccountButtonVisible || this.SubscribeButtonVisible)
            {
                constraintsSet.CenterVertically(this.createSubscribeButton);
                constraintsSet.CenterHorizontally(this.createSubscribeButton);
            }

            if (this.KaraokeLogoVisible)
            {
                constraintsSet.ConstrainWidth(this.karaokeLogoContainer, -1);

                // SD on any device, or any brand on a phone, fits the logo between the left button
                // and the right-hand controls; non-SD on a tablet spans the full width so the logo
                // stays centred.
                if (AppType.Brand == AppBrand.SD || !DeviceUtils.IsTablet)
                {
                    if (this.BurgerButtonVisible)
                    {
                        constraintsSet.Connect(this.karaokeLogoContainer, ConstraintSide.LEFT, this.burgerButton, ConstraintSide.RIGHT, 0);
                    }
                    else
                    {
                        constraintsSet.Connect(this.karaokeLogoContainer, ConstraintSide.LEFT, null, ConstraintSide.LEFT, 6);
                    }

                    // The logo stops 6 units before the shared button, or at the settings button,
                    // or 6 units from the header edge, whichever is the first visible item from
                    // the right.
                    if (this.CreateAccountButtonVisible || this.SubscribeButtonVisible)
                    {
                        constraintsSet.Connect(this.karaokeLogoContainer, ConstraintSide.RIGHT, this.createSubscribeButton, ConstraintSide.LEFT, 6);
                    }
                    else if (this.OverlayMenuButtonVisible)
                    {
                        constraintsSet.Connect(this.karaokeLogoContainer, ConstraintSide.RIGHT, this.overlayMenuButton, ConstraintSide.LEFT, 0);
                    }
                    else
                    {
                        constraintsSet.Connect(this.karaokeLogoContainer, ConstraintSide.RIGHT, null, ConstraintSide.RIGHT, 6);
                    }
                }
                else
                {
                    constraintsSet.Connect(this.karaokeLogoContainer, ConstraintSide.LEFT, null, ConstraintSide.LEFT, 0);
                    constraintsSet.Connect(this.karaokeLogoContainer, ConstraintSide.RIGHT, null, ConstraintSide.RIGHT, 0);
                }
            }

            constraintsSet.ApplyTo(this);
        }

        /// <summary>
        /// Changes the visibility of the element.
        /// </summary>
        /// <param name="element">UIElement to update the visibility.</param>
        /// <param name="isVisible">true if the element is visible. False otherwise.</param>
        private void UpdateUIElement(IUIElement element, bool isVisible)
        {
            // Removing first keeps a later add from duplicating the child, and leaves the element
            // detached when it is hidden.
            if (this.Contains(element))
            {
                this.RemoveChild(element);
            }

            if (isVisible)
            {
                this.AddChild(element);
            }
        }
    }
}

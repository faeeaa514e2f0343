/*
 * Builds one onboarding page as a constraint layout: a logo, an info block, a main action button,
 * a row of page-indicator dots and, for some page types, an underlined skip link. The constructor
 * picks the button text, the commands raised on click and whether a skip link exists from the
 * OnboardingType, then pins everything to three horizontal guidelines with one constraint set.
 * Clicks are reported only through OnCommand. The dots are created later, on the first
 * UpdatePagerPosition call, which rebuilds them only when the page count changes and then
 * highlights the current one.
 */
using Communication.Galaxie;
using SyviRen.UI.Core.API.Controller.Login;
using SyviRen.UI.Core.API.Values;
using SyviRen.UI.Core.API.Values.ColorGetters;
using SyviRen.UI.Core.Resources;
using Cyrodor.UI.Core.API;
using Cyrodor.UI.Core.API.Component;
using Cyrodor.UI.Core.API.Graphic;
using Cyrodor.UI.Core.API.Property.Interface;
using Cyrodor.UI.Core.API.Style.Interface;
using Cyrodor.UI.Core.API.UIElement;
using Cyrodor.UI.Core.API.UIElement.Container;
using Cyrodor.UI.Core.API.Utils;
using System;

namespace SyviRen.UI.Core.API.View.Login
{
    public sealed class OnboardingElement : ConstraintContainer, IOnboardingElement
    {
        #region Constants
        /// <summary>
        /// Fixed height of the underlined skip link used by the Registration and Upgrade page
        /// types.
        /// </summary>
        private const int SKIP_BUTTON_HEIGHT = 40;
        #endregion

        #region Private Fields
        /// <summary>
        /// Horizontal row of dot elements; each switch branch that does not throw assigns it, and
        /// it starts empty until PopulatePagerIndicator fills it.
        /// </summary>
        private readonly UIElementStackContainer pageIndicator;
        #endregion

        #region Public Properties
        public DeviceOrientation PageOrientation { get; set; }
        #endregion

        #region Public Events
        /// <summary>
        /// Starts with a no-op handler so the click lambdas can call Invoke without a null check
        /// even when no one has subscribed.
        /// </summary>
        public event Action<OnboardingCommand> OnCommand = new Action<OnboardingCommand>(_ => { });
        #endregion

        #region Public Constructors
        /// <summary>
        /// A null infoText switches the middle block from a single text to the subscription title
        /// with its feature list; an unknown onboardingType throws before any button is added.
        /// </summary>
        public OnboardingElement(OnboardingType onboardingType, string logoResource, string infoText)
        {
            // Create colors
            IOnboardingColors colors = OnboardingColors.GetInstance();

            // Set page padding
            PaddingLeft = PaddingDimensions.SIDE_PADDING;
            PaddingRight = PaddingDimensions.SIDE_PADDING;

            // Create top guideline
            GuidelineElement topLine = new GuidelineElement()
            {
                Orientation = Orientation.Horizontal,
                PercentMargin = 0.05f
            };
            // The three guidelines sit at 5%, 35% and 95% of the page; the logo is placed between
            // the first two and the skip link or dots end at the third.
            AddChild(topLine);

            // Create bottom guideline
            GuidelineElement bottomLine = new GuidelineElement()
            {
                Orientation = Orientation.Horizontal,
                PercentMargin = 0.35f
            };
            AddChild(bottomLine);

            // Create page indicator bottom guideline
            GuidelineElement pageLine = new GuidelineElement()
            {
                Orientation = Orientation.Horizontal,
                PercentMargin = 0.95f
            };
            AddChild(pageLine);

            // Create logo element
            ImageElement logoElement = new ImageElement()
            {
                WidthMode = SizeMode.Wrap,
                HeightMode = SizeMode.Fixed,
                HorizontalLayoutGravity = LayoutGravity.Center,
                ContentMode = ContentMode.ScaleAspectFit,
                Image = Image.FromResource(logoResource),
            };
            AddChild(logoElement);

            // Create info text element
            IUIElement infoElement = CreateInfoElement(infoText);
            AddChild(infoElement);

            // Create action button
            IButtonElement actionButton;

            // Create bottom element
            IUIElement bottom = null;

            // Registration raises Register from the button and Next from its skip link; Browse and
            // SongQueue raise Next and get no skip link; Upgrade and UpgradeFree raise Upgrade and
            // Next from their skip link.
            switch (onboardingType)
            {
                case OnboardingType.Registration:
                    actionButton = CreateButton(Karaoke.UI.Core.Resources.Strings.RegisterNow);
                    actionButton.SetClickAction(() => OnCommand.Invoke(OnboardingCommand.Register), true);
                    pageIndicator = new UIElementStackContainer()
                    {
                        Orientation = Orientation.Horizontal,
                        Height = 14,
                        WidthMode = SizeMode.Wrap,
                        HeightMode = SizeMode.Wrap
                    };

                    TextElement skipRegistrationButton = new TextElement
                    {
                        HorizontalLayoutGravity = LayoutGravity.Center,
                        WidthMode = SizeMode.MatchParent,
                        Height = SKIP_BUTTON_HEIGHT,
                        TextAlignment = TextAlignment.Center,
                        Font = Fonts.NORMAL.WithSize(FontDimensions.LARGE_FONT_SIZE),
                        PaddingRight = PaddingDimensions.SIDE_PADDING,
                        PaddingLeft = PaddingDimensions.SIDE_PADDING
                    };
                    skipRegistrationButton.AttributedText = new AttributedText(
                        Karaoke.UI.Core.Resources.Strings.SkipRegistration,
                        TextStyle.UnderlinedText
                    )
                    { TextColor = colors.InfoText };
                    skipRegistrationButton.SetClickAction(() => OnCommand.Invoke(OnboardingCommand.Next), true);
                    // Keeping the link in bottom lets the layout code below decide whether the
                    // dots rest on the link or directly on the 95% guideline.
                    bottom = skipRegistrationButton;
                    break;

                case OnboardingType.Browse:
                case OnboardingType.SongQueue:
                    actionButton = CreateButton(Karaoke.UI.Core.Resources.Strings.NextButtonText);
                    actionButton.SetClickAction(() => OnCommand.Invoke(OnboardingCommand.Next), true);
                    pageIndicator = new UIElementStackContainer()
                    {
                        Orientation = Orientation.Horizontal,
                        Height = 14,
                        WidthMode = SizeMode.Wrap,
                        HeightMode = SizeMode.Wrap
                    };
                    break;

                case OnboardingType.Upgrade:
                case OnboardingType.UpgradeFree:
                    actionButton = CreateButton(Karaoke.UI.Core.Resources.Strings.SubscribeNow);
                    actionButton.SetClickAction(() => OnCommand.Invoke(OnboardingCommand.Upgrade), true);

                    TextElement skipButton = new TextElement
                    {
                        HorizontalLayoutGravity = LayoutGravity.Center,
                        WidthMode = SizeMode.MatchParent,
                        Height = SKIP_BUTTON_HEIGHT,
                        TextAlignment = TextAlignment.Center,
                        Font = Fonts.NORMAL.WithSize(FontDimensions.LARGE_FONT_SIZE),
                        PaddingRight = PaddingDimensions.SIDE_PADDING,
                        PaddingLeft = PaddingDimensions.SIDE_PADDING
                    };
                    skipButton.AttributedText = new AttributedText(
                        Karaoke.UI.Core.Resources.Strings.SkipUpgradeText,
                        TextStyle.UnderlinedText
                    )
                    { TextColor = colors.InfoText };
                    skipButton.SetClickAction(() => OnCommand.Invoke(OnboardingCommand.Next), true);
                    bottom = skipButton;

                    pageIndicator = new UIElementStackContainer()
                    {
                        Orientation = Orientation.Horizontal,
                        Height = 14,
                        WidthMode = SizeMode.Wrap,
                        HeightMode = SizeMode.Wrap,
                    };
                    break;

                default:
                    throw new MissingMemberException();
            }

            // On tablets the button gets a fixed 70% of the shorter screen side, as CreateButton
            // already set, while phones switch to 70% of the parent width.
            if (DeviceUtils.IsTablet)
            {
                // Set layout width based on constant
                actionButton.Width = (int)(DefaultStyles.ScreenShorterSide * 0.7f);
            }
            else
            {
                actionButton.WidthPercent = 0.7f;
            }

            // Add those dynamic views
            AddChild(actionButton);
            AddChild(pageIndicator);

            // Browse and SongQueue leave bottom null, so nothing extra is added for them.
            if (bottom != null)
            {
                AddChild(bottom);
            }

            // Apply layout constraints
            SCConstraintSet constraintSet = new SCConstraintSet();
            // All children are added before cloning, so the set starts from this container's
            // current children and only the rules below are layered on before ApplyTo writes them
            // back.
            constraintSet.Clone(this);
            constraintSet.CenterHorizontally(logoElement, null);
            constraintSet.CenterHorizontally(infoElement, null);
            constraintSet.CenterHorizontally(actionButton, null);
            constraintSet.CenterHorizontally(pageIndicator, null);
            constraintSet.ConstrainHeight(logoElement, -1);
            constraintSet.ConstrainHeight(infoElement, -1);
            // Vertical chain from top to bottom: logo between the 5% and 35% guides, info block
            // from the 35% guide down to 10 above the button, and the dots 20 below the button.
            constraintSet.Connect(logoElement, ConstraintSide.Top, topLine, ConstraintSide.Bottom, 0);
            constraintSet.Connect(logoElement, ConstraintSide.Bottom, bottomLine, ConstraintSide.Top, 0);
            constraintSet.Connect(infoElement, ConstraintSide.Top, bottomLine, ConstraintSide.Bottom, 0);
            constraintSet.Connect(infoElement, ConstraintSide.Bottom, actionButton, ConstraintSide.Top, 10);
            constraintSet.Connect(actionButton, ConstraintSide.Bottom, pageIndicator, ConstraintSide.Top, 20);

            if (bottom != null)
            {
                // With a skip link, the link's bottom sits on the 95% guide and the dots end 10
                // above the link.
                constraintSet.Connect(bottom, ConstraintSide.Bottom, pageLine, ConstraintSide.Top, 0);
                constraintSet.Connect(pageIndicator, ConstraintSide.Bottom, bottom, ConstraintSide.Top, 10);
            }
            else
            {
                // Without a skip link, the dots end 50 above the 95% guide, keeping a gap where
                // the link would have been.
                constraintSet.Connect(pageIndicator, ConstraintSide.Bottom, pageLine, ConstraintSide.Top, 50);
            }

            constraintSet.ApplyTo(this);
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Update the pager position base on index
        /// </summary>
        public void UpdatePagerPosition(int pos, int maxCount)
        {
            // Rebuilds the dots first, so maxCount decides how many exist before pos is checked
            // against them.
            PopulatePagerIndicator(maxCount);

            // A position past the last dot hides the whole row, e.g. pos 3 with maxCount 3; the
            // row is not made visible again here.
            if (pos >= pageIndicator.ChildCount)
            {
                // Item is not found
                pageIndicator.Visibility = Visibility.Gone;
            }
            else
            {
                for (int i = 0; i < pageIndicator.ChildCount; i++)
                {
                    // Exactly one dot is white and the rest dark gray, e.g. pos 1 of 3 gives gray,
                    // white, gray; a negative pos leaves all of them gray.
                    Color color = (i == pos) ? Colors.WhiteColor : Colors.GrayDark;
                    pageIndicator.GetChild(i).BackgroundColor = color;
                }
            }
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Creates a button used in the onboarding view
        /// </summary>
        /// <param name="text">Text to be displayed on the button</param>
        private static ButtonElement CreateButton(string text)
        {
            // Shared by all page types; the returned button already has the tablet width, which
            // the constructor keeps on tablets and replaces with a percentage on phones.
            IOnboardingColors colors = OnboardingColors.GetInstance();

            ButtonElement button = new ButtonElement()
            {
                Text = text.ToUpper(),
                Font = Fonts.BOLD.WithSize(FontDimensions.MEDIUM_FONT_SIZE),
                MarginTop = MarginDimensions.SMALL_MARGIN,
                BorderWidth = 0,
                CornerRadius = Values.StyleGetters.Component.GenericButtonStyle.GetInstance().CornerRadius,
                BackgroundColor = colors.ButtonBackground,
                Width = (int)(DefaultStyles.ScreenShorterSide * 0.7f),
            };
            // Normal and pressed states get separate text colors from the onboarding palette; the
            // background color stays the same.
            button.SetTextColorForState(colors.ButtonTextNormal, ControlElementState.Normal);
            button.SetTextColorForState(colors.ButtonTextPressed, ControlElementState.Pressed);
            return button;
        }

        /// <summary>
        /// Make sure the circles backgrounds are initialized correctly
        /// </summary>
        /// <param name="pageCount">number of page</param>
        private void PopulatePagerIndicator(int pageCount)
        {
            // Rebuilding only when the count differs keeps repeated calls with the same count from
            // recreating the dots and losing nothing but their colors, which UpdatePagerPosition
            // sets again anyway.
            if (pageCount != pageIndicator.ChildCount)
            {
                pageIndicator.RemoveAllChild();
                // Reset runs after removing the old dots and before adding new ones; a pageCount
                // of zero leaves the row empty.
                pageIndicator.Reset();
                for (int i = 0; i < pageCount; i++)
                {
                    // Create element
                    UIElement element = new UIElement()
                    {
                        Height = 12,
                        Width = 12,

                        MarginRight = (i < pageCount - 1) ? 3 : 0,

                        BackgroundColor = Colors.GrayDark,
                        CornerRadius = 6.0f,

                        VerticalLayoutGravity = LayoutGravity.Center
                    };

                    // Add it to the stack
                    pageIndicator.AddChild(element);
                }
            }
        }

        /// <summary>
        /// Create a premium feature item
        /// </summary>
        private IUIElement CreateFeatureItem(string feature)
        {
            IOnboardingColors colors = OnboardingColors.GetInstance();
            // The brand check only chooses which of the two check-mark images is shown.
            bool isSELLEZO = AppType.Brand == AppBrand.SmartMicEntertainment;

            UIElementStackContainer layout = new UIElementStackContainer()
            {
                WidthMode = SizeMode.Wrap,
                HeightMode = SizeMode.Wrap,
                HorizontalLayoutGravity = LayoutGravity.Center,
                Orientation = Orientation.Horizontal
            };

            // The icon is sized to the medium font size so it lines up with the feature text
            // beside it.
            ImageElement check = new ImageElement()
            {
                Image = Image.FromResource(isSELLEZO ? Images.CheckSellezo : Images.CheckSk),
                ContentMode = ContentMode.ScaleAspectFit,
                Width = FontDimensions.MEDIUM_FONT_SIZE,
                Height = FontDimensions.MEDIUM_FONT_SIZE
            };
            layout.AddChild(check);

            TextElement featureText = new TextElement()
            {
                Text = feature,
                Font = Fonts.SEMIBOLD.WithSize(FontDimensions.MEDIUM_FONT_SIZE),
                TextColor = colors.InfoText,
                TextAlignment = TextAlignment.Left,
                PaddingLeft = 6,
                PaddingBottom = 5,
            };

            layout.AddChild(featureText);
            return layout;
        }

        /// <summary>
        /// Craetes the info text element
        /// </summary>
        private IUIElement CreateInfoElement(string infoText)
        {
            IOnboardingColors colors = OnboardingColors.GetInstance();

            // Null selects the subscription layout: a bold title followed by five check-marked
            // feature rows, in fixed order.
            if (infoText is null)
            {
                UIElementStackContainer layout = new UIElementStackContainer()
                {
                    HeightMode = SizeMode.Fixed,
                    WidthMode = SizeMode.MatchParent,
                    Orientation = Orientation.Vertical,
                    Gravity = Gravity.Center,
                    Distribution = Distribution.Center
                };

                TextElement title = new TextElement()
                {
                    Text = Strings.SubscribeTitle,
                    TextColor = colors.InfoText,
                    Font = Fonts.BOLD.WithSize(FontDimensions.XXLARGE_FONT_SIZE),
                    HorizontalLayoutGravity = LayoutGravity.Center,
                    PaddingBottom = 15
                };

                layout.AddChild(title);

                // Premium features
                layout.AddChild(CreateFeatureItem(Strings.NoAdsFeature));
                layout.AddChild(CreateFeatureItem(Strings.AccessHistoryAndFavoritesFeature));
                layout.AddChild(CreateFeatureItem(Strings.LeadVocalsFeature));
                layout.AddChild(CreateFeatureItem(Strings.RemoveBackgroundVideosFeature));
                layout.AddChild(CreateFeatureItem(Strings.QueueLimitFeature));

                return layout;
            }
            else
            {
                // Any non-null text, including an empty one, becomes a single bold line that
                // shrinks its font to fit the width between the side margins and paddings.
                return new TextElement()
                {
                    Text = infoText,
                    TextColor = colors.InfoText,
                    Font = Fonts.BOLD.WithSize(FontDimensions.XXLARGE_FONT_SIZE),
                    WidthMode = SizeMode.MatchParent,
                    HeightMode = SizeMode.Fixed,
                    PaddingRight = 20,
                    PaddingLeft = 20,
                    AdjustFontSizeToWidth = true,
                    MarginLeft = MarginDimensions.LARGE_MARGIN,
                    MarginRight = MarginDimensions.LARGE_MARGIN
                };
            }
        }
        #endregion
    }
}

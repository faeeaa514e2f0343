/*
 * Builds a single onboarding page as a constraint layout. Three horizontal guidelines are placed
 * at 5%, 35% and 95% of the height. The logo sits between the first two, and the info text or
 * feature list, the action button, the page dots and an optional underlined skip link stack
 * downward toward the last guideline. The page type decides the button's text, the command each
 * click raises through OnCommand, and whether the skip link appears. After construction,
 * UpdatePagerPosition creates the dots for the current page count and highlights the current page.
 */
using System;
using Communication.Galaxie;
using SyviRen.Core.Controller.Login;
using SyviRen.Core.Settings;
using SyviRen.Core.Values;
using SyviRen.Core.Values.ColorGetters;
using Cyrodor.UI.Core.API.Utils;
using Cyrodor.UI.Core.API.Property.Interface;
using Cyrodor.UI.Core.API.Component;
using Cyrodor.UI.Core.API.UIElement;
using Cyrodor.UI.Core.API.UIElement.Container;
using Cyrodor.UI.Core.API;
using Cyrodor.UI.Core.API.Style;
using Cyrodor.UI.Core.API.Style.Interface;

namespace SyviRen.Core.View.Login;

public sealed class OnboardingElement : ConstraintContainer, IOnboardingElement
{
    /// <summary>
    /// Every case of the constructor switch that does not throw assigns this field, so it is never
    /// null once construction finishes.
    /// </summary>
    private readonly UIElementStackContainer pageIndicator;

    /// <summary>
    /// Starts with an empty handler so that click actions can invoke it without a null check.
    /// </summary>
    public event Action<OnboardingCommand> OnCommand = command => { };
    
    public OnboardingElement(OnboardingType onboardingType, string logoResource, string infoText)
    {
        var onboardingColors = OnboardingColors.GetInstance();

        PaddingLeft = PaddingDimensions.SIDE_PADDING;
        PaddingRight = PaddingDimensions.SIDE_PADDING;

        // A horizontal guideline sits at the given fraction of the container's height. Here 0.05
        // marks the top edge of the logo's band.
        var guideline1 = new GuidelineElement
        {
            Orientation = Orientation.Horizontal,
            PercentMargin = 0.05f
        };
        AddChild(guideline1);
        
        var guideline2 = new GuidelineElement
        {
            Orientation = Orientation.Horizontal,
            PercentMargin = 0.35f
        };
        AddChild(guideline2);
        
        var guideline3 = new GuidelineElement
        {
            Orientation = Orientation.Horizontal,
            PercentMargin = 0.95f
        };
        AddChild(guideline3);

        // The logo has no explicit height. Its top and bottom are connected to guideline1 and
        // guideline2 further down, and AspectFit scales the image to fit within that band.
        var logo = new ImageElement
        {
            WidthMode = SizeMode.Wrap,
            HeightMode = SizeMode.Fix,
            HorizontalLayoutGravity = LayoutGravity.Center,
            ContentMode = ContentMode.AspectFit,
            Image = Image.FromResource(logoResource)
        };
        AddChild(logo);

        // Returns either a single text or, when infoText is null, a title followed by the feature
        // rows.
        var infoElement = CreateInfoElement(infoText);
        AddChild(infoElement);

        ButtonElement actionButton;
        TextElement navigation = null;
        // Browse and SongQueue get a Next button and no skip link. Both upgrade pages get a
        // subscribe button that raises Upgrade, plus a skip link. Registration gets a register
        // button plus a skip link. Any other type throws, so no element can be built for it.
        switch (onboardingType)
        {
            case OnboardingType.Browse:
            case OnboardingType.SongQueue:
                actionButton = CreateButton(Resources.Strings.NextButtonText);
                actionButton.SetClickAction(() => OnCommand(OnboardingCommand.Next));
                pageIndicator = new UIElementStackContainer
                {
                    Orientation = Orientation.Horizontal,
                    Height = 14,
                    WidthMode = SizeMode.Wrap,
                    HeightMode = SizeMode.Wrap
                };
                break;
            case OnboardingType.Upgrade:
            case OnboardingType.UpgradeFree:
                actionButton = CreateButton(Resources.Strings.SubscribeNow);
                actionButton.SetClickAction(() => OnCommand(OnboardingCommand.Upgrade));
                navigation = new TextElement
                {
                    HorizontalLayoutGravity = LayoutGravity.Center,
                    WidthMode = SizeMode.MatchParent,
                    Height = SKIP_BUTTON_HEIGHT,
                    TextAlignment = TextAlignment.Center,
                    Font = Fonts.NORMAL.WithSize(FontDimensions.LARGE_FONT_SIZE),
                    AttributedText = new AttributedText(Resources.Strings.SkipUpgradeText,
                        TextStyle.UnderlinedText)
                    {
                        TextColor = onboardingColors.InfoText
                    },
                    PaddingRight = PaddingDimensions.SIDE_PADDING,
                    PaddingLeft = PaddingDimensions.SIDE_PADDING
                };
                // The skip link raises Next, just as the Next button does. The hosting view then
                // either advances to the following page or finishes the flow.
                navigation.SetClickAction(() => OnCommand(OnboardingCommand.Next));
                pageIndicator = new UIElementStackContainer
                {
                    Orientation = Orientation.Horizontal,
                    Height = 14,
                    WidthMode = SizeMode.Wrap,
                    HeightMode = SizeMode.Wrap
                };
                break;
            case OnboardingType.Registration:
                actionButton = CreateButton(Resources.Strings.RegisterNow);
                actionButton.SetClickAction(() => OnCommand(OnboardingCommand.Register));
                pageIndicator = new UIElementStackContainer
                {
                    Orientation = Orientation.Horizontal,
                    Height = 14,
                    WidthMode = SizeMode.Wrap,
                    HeightMode = SizeMode.Wrap
                };
                navigation = new TextElement
                {
                    HorizontalLayoutGravity = LayoutGravity.Center,
                    WidthMode = SizeMode.MatchParent,
                    Height = SKIP_BUTTON_HEIGHT,
                    TextAlignment = TextAlignment.Center,
                    Font = Fonts.NORMAL.WithSize(FontDimensions.LARGE_FONT_SIZE),
                    AttributedText = new AttributedText(Resources.Strings.SkipRegistration,
                        TextStyle.UnderlinedText)
                    {
                        TextColor = onboardingColors.InfoText
                    },
                    PaddingRight = PaddingDimensions.SIDE_PADDING,
                    PaddingLeft = PaddingDimensions.SIDE_PADDING
                };
                navigation.SetClickAction(() => OnCommand(OnboardingCommand.Next));
                break;
            default:
                throw new MissingMemberException();
        }

        // On tablets the button gets a fixed width of 70% of the screen's shorter side, for
        // example 560 for a side of 800. On phones it takes 70% of the parent's width instead.
        if (DeviceUtils.IsTablet)
        {
            actionButton.Width = (int) (DefaultStyles.ScreenShorterSide * 0.7f);
        }
        else
        {
            actionButton.WidthPercent = 0.7f;
        }

        AddChild(actionButton);
        // The page dots are added on every page, though each dot is only created later, when
        // UpdatePagerPosition runs.
        AddChild(pageIndicator);
        if (navigation != null)
        {
            AddChild(navigation);
        }

        // All children are added before the set is built from this container, so every element
        // referenced below is already a child when ApplyTo runs.
        var constraintSet = new SCConstraintSet();
        constraintSet.Clone(this);
        constraintSet.CenterHorizontally(logo, null);
        constraintSet.CenterHorizontally(infoElement, null);
        constraintSet.CenterHorizontally(actionButton, null);
        constraintSet.CenterHorizontally(pageIndicator, null);
        constraintSet.ConstrainHeight(logo, -1);
        constraintSet.ConstrainHeight(infoElement, -1);
        constraintSet.Connect(logo, ConstraintSide.Top, guideline1, ConstraintSide.Bottom, 0);
        constraintSet.Connect(logo, ConstraintSide.Bottom, guideline2, ConstraintSide.Top, 0);
        constraintSet.Connect(infoElement, ConstraintSide.Top, guideline2, ConstraintSide.Bottom, 0);
        // Chains the elements upward from the bottom: the info element ends 10 above the button,
        // and the button ends 20 above the dots.
        constraintSet.Connect(infoElement, ConstraintSide.Bottom, actionButton, ConstraintSide.Top, 10);
        constraintSet.Connect(actionButton, ConstraintSide.Bottom, pageIndicator, ConstraintSide.Top, 20);
        // With a skip link, the link rests on the 95% guideline and the dots sit 10 above it.
        // Without one, the dots end 50 above that guideline.
        if (navigation != null)
        {
            constraintSet.Connect(navigation, ConstraintSide.Bottom, guideline3, ConstraintSide.Top, 0);
            constraintSet.Connect(pageIndicator, ConstraintSide.Bottom, navigation, ConstraintSide.Top, 10);
        }
        else
        {
            constraintSet.Connect(pageIndicator, ConstraintSide.Bottom, guideline3, ConstraintSide.Top, 50);
        }
        constraintSet.ApplyTo(this);
    }

    public DeviceOrientation PageOrientation { get; set; }

    /// <summary>
    /// The dots are rebuilt first, so the count check below uses the new number of dots. For
    /// example, with maxCount 4 and pos 1, dot 1 turns white and dots 0, 2 and 3 turn dark gray.
    /// With pos 4 or higher, the whole indicator is hidden and the colors are left unchanged.
    /// </summary>
    public void UpdatePagerPosition(int pos, int maxCount)
    {
        PopulatePagerIndicator(maxCount);

        if (pos >= pageIndicator.ChildCount)
        {
            pageIndicator.Visibility = Visibility.Gone;
            return;
        }

        for (var i = 0; i < pageIndicator.ChildCount; i++)
        {
            var bgColor = i == pos ? Colors.WhiteColor : Colors.GrayDark;
            pageIndicator.GetChild(i).BackgroundColor = bgColor;
        }
    }

    private const int SKIP_BUTTON_HEIGHT = 40;

    /// <summary>
    /// The text is shown upper-cased. The default width of 70% of the shorter screen side is kept
    /// on tablets and replaced by a percentage width on phones. Separate text colors are set for
    /// the normal and pressed states.
    /// </summary>
    private static ButtonElement CreateButton(string text)
    {
        var onboardingColors = OnboardingColors.GetInstance();
        var btn = new ButtonElement
        {
            Text = text.ToUpper(),
            Font = Fonts.BOLD.WithSize(FontDimensions.MEDIUM_FONT_SIZE),
            MarginTop = MarginDimensions.SMALL_MARGIN,
            BorderWidth = 0,
            CornerRadius = Values.StyleGetters.Component.GenericButtonStyle.GetInstance().CornerRadius,
            BackgroundColor = onboardingColors.ButtonBackground,
            Width = (int) (DefaultStyles.ScreenShorterSide * 0.7f)
        };
        btn.SetTextColorForState(onboardingColors.ButtonTextNormal, ControlElementState.Normal);
        btn.SetTextColorForState(onboardingColors.ButtonTextPressed, ControlElementState.Pressed);
        return btn;
    }

    /// <summary>
    /// When the count is unchanged, the existing dots and their colors are kept. Otherwise the dots
    /// are removed and recreated as 12-by-12 squares with a corner radius of 6, which makes them
    /// round. Each dot except the last gets a right margin of 3, so three pages give margins of 3,
    /// 3 and 0. A count of 0 leaves no dots.
    /// </summary>
    private void PopulatePagerIndicator(int pageCount)
    {
        if (pageCount == pageIndicator.ChildCount)
        {
            return;
        }

        pageIndicator.RemoveAllChild();
        pageIndicator.Reset();
        for (var i = 0; i < pageCount; i++)
        {
            pageIndicator.AddChild(new UIElement
            {
                Height = 12,
                Width = 12,
                MarginRight = i < pageCount - 1 ? 3 : 0,
                BackgroundColor = Colors.GrayDark,
                CornerRadius = 6,
                VerticalLayoutGravity = LayoutGravity.Center
            });
        }
    }
    
    /// <summary>
    /// Builds one horizontal row: a brand-specific check icon sized to the medium font, then the
    /// feature text in the info color, inset 6 from the icon.
    /// </summary>
    private IUIElement CreateFeatureItem(string feature)
    {
        var onboardingColors = OnboardingColors.GetInstance();
        var isSellezo = AppType.Brand == AppBrand.SELLEZO;

        var stack = new UIElementStackContainer
        {
            WidthMode = SizeMode.Wrap,
            HeightMode = SizeMode.Wrap,
            HorizontalLayoutGravity = LayoutGravity.Center,
            Orientation = Orientation.Horizontal
        };
        
        var check = new ImageElement
        {
            Image = Image.FromResource(isSellezo ? Constants.Images.CheckSellezo : Constants.Images.CheckSk),
            ContentMode = ContentMode.AspectFit,
            Width = FontDimensions.MEDIUM_FONT_SIZE,
            Height = FontDimensions.MEDIUM_FONT_SIZE
        };
        
        stack.AddChild(check);

        var text = new TextElement
        {
            Text = feature,
            Font = Fonts.SEMIBOLD.WithSize(FontDimensions.MEDIUM_FONT_SIZE),
            TextColor = onboardingColors.InfoText,
            TextAlignment = TextAlignment.Left,
            PaddingLeft = 6,
            PaddingBottom = 5
        };
        
        stack.AddChild(text);

        return stack;
    }

    /// <summary>
    /// A null text produces a vertical stack with the subscription title followed by five feature
    /// rows. Any other text becomes one bold line with 20 padding on each side, its font size
    /// adjusted to fit the width.
    /// </summary>
    private IUIElement CreateInfoElement(string infoText)
    {
        var onboardingColors = OnboardingColors.GetInstance();

        if (infoText == null)
        {
            var container = new UIElementStackContainer
            {
                HeightMode = SizeMode.Fix,
                WidthMode = SizeMode.MatchParent,
                Orientation = Orientation.Vertical,
                Gravity = Gravity.Center,
                Distribution = Distribution.None,
            };
            
            var title = new TextElement
            {
                Text = Resources.Strings.SubscribeTitle,
                TextColor = onboardingColors.InfoText,
                Font = Fonts.BOLD.WithSize(FontDimensions.XXLARGE_FONT_SIZE),
                HorizontalLayoutGravity = LayoutGravity.Center,
                PaddingBottom = 15
            };
            container.AddChild(title);

            container.AddChild(CreateFeatureItem(Resources.Strings.NoAdsFeature));
            container.AddChild(CreateFeatureItem(Resources.Strings.AccessHistoryAndFavoritesFeature));
            container.AddChild(CreateFeatureItem(Resources.Strings.LeadVocalsFeature));
            container.AddChild(CreateFeatureItem(Resources.Strings.RemoveBackgroundVideosFeature));
            container.AddChild(CreateFeatureItem(Resources.Strings.QueueLimitFeature));
        
            return container;
        }

        return new TextElement
        {
            Text = infoText,
            TextColor = onboardingColors.InfoText,
            Font = Fonts.BOLD.WithSize(FontDimensions.XXLARGE_FONT_SIZE),
            WidthMode = SizeMode.MatchParent,
            HeightMode = SizeMode.Fix,
            PaddingRight = 20,
            PaddingLeft = 20,
            AdjustFontSizeToWidth = true,
            MarginLeft = MarginDimensions.LARGE_MARGIN,
            MarginRight = MarginDimensions.LARGE_MARGIN
        };
    }
}

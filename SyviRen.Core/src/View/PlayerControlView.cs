/*
 * Builds a full-screen video player overlay whose layered containers hold the transport buttons,
 * the time readout, the seek bar, the fullscreen toggles and the top menus, and exposes those
 * parts through public properties. The constructor adds the pieces to the tree in a fixed order
 * and then builds the show and hide animations, which both target MainContainer. Show and Hide
 * fade MainContainer in and out, and the hide animation's end handler sets it Invisible.
 * UpdateLayout moves the bottom elements up or down for fullscreen, using margins that depend on
 * whether the device is a tablet.
 */
namespace SyviRen.Core.View
{
    using SyviRen.Core.Component;
    using SyviRen.Core.Constants;
    using SyviRen.Core.Values;
    using SyviRen.Core.Values.ColorGetters.Player;
    using Cyrodor.UI.Core.API.Animation;
    using Cyrodor.UI.Core.API.Animation.Implementation;
    using Cyrodor.UI.Core.API.Utils;
    using Cyrodor.UI.Core.API.Property.Interface;
    using Cyrodor.UI.Core.API.UIElement.Container;
    using Cyrodor.UI.Core.API.UIElement;
    using Cyrodor.UI.Core.API.Style.Interface;
    using Cyrodor.Video.Core;

    public sealed class PlayerControlView : UIElementAbsoluteContainer, IPlayerControlsContainer
    {
        /// <summary>
        /// Padding sizes are fixed once per process from DeviceUtils.IsTablet: 20 and 10 on a
        /// tablet, 15 and 8 otherwise.
        /// </summary>
        static readonly int BIGGER_PADDING = DeviceUtils.IsTablet ? 20 : 15;
        static readonly int SMALLER_PADDING = DeviceUtils.IsTablet ? 10 : 8;

        /// <summary>
        /// The height of the seek bar, reused in UpdateLayout as the extra bottom margin that lifts
        /// the timer and song icon above it in fullscreen.
        /// </summary>
        public const int SEEK_BAR_ELEMENT_HEIGHT = 40;

        public string Name { get; set; }
        private const int BAR_HEIGHT = 4;
        private const int SCRUBBER_SIZE = 14;
        private const int TIMETEXT_FONT_SIZE = 12;
        private const int TIMETEXT_FONT_SIZE_TABLET = 16;
        private const int TRANSITION_DURATION_MS = 250;
        private const int TRANSITION_DURATION_OUT_MS = 350;

        private IUIElementContainer fullscreenButtonContainer;
        private IAnimation hideAnimation;
        private IAnimation showAnimation;
        private IUIElementContainer timeContainer;
        private UIElementStackContainer topLeftMenu;
        private IUIElementContainer topRightMenu;

        public PlayerControlView()
        {
            // The same colors source is fetched again in the creation helpers that need colors,
            // rather than passed in.
            IPlayerControlsColors colors = PlayerControlsColors.GetInstance();

            WidthMode = SizeMode.MatchParent;
            HeightMode = SizeMode.MatchParent;

            MainContainer = new UIElementAbsoluteContainer
            {
                WidthMode = SizeMode.MatchParent,
                HeightMode = SizeMode.MatchParent,
                BackgroundColor = colors.Background,
            };

            // MainContainer is the layer that fades and scales, so everything added to it shows
            // and hides together.
            AddChild(MainContainer);

            ControlsContainer = new UIElementAbsoluteContainer
            {
                WidthMode = SizeMode.MatchParent,
                HeightMode = SizeMode.MatchParent,
            };

            MainContainer.AddChild(ControlsContainer);

            // The helpers add children to MainContainer and ControlsContainer, so both must
            // already exist at this point. They also assign timeContainer,
            // fullscreenButtonContainer and SongTypeIcon, which UpdateLayout reads.
            CreateCenterElements();
            CreateTopRightElements();
            CreateTopLeftElements();
            CreateBottomElements();

            CreateTimerElement();
            CreateSongTypeElement();

            // Seek must be assigned before the animations are built, because the hide animation's
            // end handler and Show both read it.
            Seek = new SeekBarElement
            {
                Height = SEEK_BAR_ELEMENT_HEIGHT,
                WidthMode = SizeMode.MatchParent,
                MinimumTrackColor = colors.SeekMin,
                MaximumTrackColor = colors.SeekMax,
                BufferingTrackColor = colors.SeekBuffering,
                BarHeight = BAR_HEIGHT,
                ScrubberSize = SCRUBBER_SIZE,
                ShowScrubber = true,
                EnableTouch = true,
            };

            Buffering = new LoaderElement
            {
                WidthMode = SizeMode.Fix,
                HeightMode = SizeMode.Fix,
                Color = colors.BufferingLoader,
                VerticalLayoutGravity = LayoutGravity.Center,
                HorizontalLayoutGravity = LayoutGravity.Center,
            };

            // Buffering is added to this view, not to MainContainer, so fading the controls out
            // does not hide the loader.
            AddChild(Buffering);

            // Both animations capture MainContainer, so they are built last, after the containers
            // exist.
            showAnimation = CreateShowAnimation();
            hideAnimation = CreateHideAnimation();
        }

        public IUIElement Buffering { get; set; }
        public IUIElementContainer ControlsContainer { get; set; }
        public ITextElement CurrentTime { get; set; }
        public IImageButtonElement Favorite { get; set; }
        public IUIElement FullScreen { get; set; }
        public IImageButtonElement LeadVocal { get; set; }
        public IUIElementContainer MainContainer { get; set; }
        public IUIElement Next { get; set; }
        public IUIElement NormalScreen { get; set; }
        public IImageButtonElement Options { get; set; }
        public IUIElement Pause { get; set; }
        public IUIElement Play { get; set; }
        public IUIElement Previous { get; set; }
        public ISeekBarElement Seek { get; set; }
        public CastButton Cast { get; set; }
        public IUIElementContainer SeekContainerFullScreen { get; set; }
        public IImageElement SongTypeIcon { get; set; }
        public ITextElement TotalTime { get; set; }

        public void Hide()
        {
            // During the hide animation the container stays Visible until the end handler runs, so
            // another Hide call in that time starts the animation again.
            if (MainContainer.Visibility == Visibility.Visible)
            {
                hideAnimation?.Start();
            }
        }

        public void Show()
        {
            // While a hide animation is running, Visibility is still Visible, so Show does nothing
            // until the end handler has made the container Invisible.
            if (MainContainer.Visibility != Visibility.Visible)
            {
                MainContainer.Visibility = Visibility.Visible;
                // Opacity is reset to 0 first so the fade starts from transparent rather than from
                // the alpha the hide animation left behind.
                MainContainer.Opacity = 0;

                showAnimation?.Start();

                // This restores the scrubber that the hide animation's end handler turned off.
                Seek.ShowScrubber = true;
            }
        }

        // Changes the layout depending on fullscreen mode
        // or not.
        //
        // When fullscreen mode is enabled,
        // changes the position of the timer element and
        // the maximize icon to the bottom as well.
        //
        // fullscreen: boolean indicating if the fullscreen
        // mode is enabled. True yes, false if not.
        public void UpdateLayout(bool fullscreen)
        {
            // On a phone, fullscreen gives 40 + 8 = 48 and windowed gives 15; on a tablet 50 and
            // 20. The windowed value differs from the initial BIGGER_PADDING + SMALLER_PADDING (23
            // or 30) set in CreateTimerElement.
            timeContainer.MarginBottom = fullscreen ? SEEK_BAR_ELEMENT_HEIGHT + SMALLER_PADDING : BIGGER_PADDING;
            // The container starts at 10 in CreateBottomElements, so any call here replaces that
            // value with 0 or 5.
            fullscreenButtonContainer.MarginBottom = fullscreen ? 0 : 5;
            // On a phone this is 40 + 15 = 55 in fullscreen and 15 otherwise; on a tablet 60 and
            // 20.
            SongTypeIcon.MarginBottom = fullscreen ? SEEK_BAR_ELEMENT_HEIGHT + BIGGER_PADDING : BIGGER_PADDING;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The fields are nulled after disposal, so a second Dispose call, or Show or Hide
                // afterwards, skips the animations through the null-conditional calls.
                hideAnimation?.Dispose();
                hideAnimation = null;
                showAnimation?.Dispose();
                showAnimation = null;
                topRightMenu = null;
            }

            base.Dispose(disposing);
        }

        private void CreateBottomElements()
        {
            // A fixed-height strip pinned to the bottom center of MainContainer. It holds the
            // fullscreen seek area and the fullscreen toggle button.
            ConstraintContainer scMain = new ConstraintContainer
            {
                WidthMode = SizeMode.MatchParent,
                HeightMode = SizeMode.Fix,
                HorizontalLayoutGravity = LayoutGravity.Center,
                VerticalLayoutGravity = LayoutGravity.End,
            };

            MainContainer.AddChild(scMain);

            // Starts Invisible and is 40 high, matching SEEK_BAR_ELEMENT_HEIGHT. Its left padding
            // keeps its contents off the screen edge.
            SeekContainerFullScreen = new ConstraintContainer
            {
                WidthMode = SizeMode.MatchParent,
                Height = SEEK_BAR_ELEMENT_HEIGHT,
                PaddingLeft = BIGGER_PADDING,
                VerticalLayoutGravity = LayoutGravity.Center,
                Visibility = Visibility.Invisible,
            };

            scMain.AddChild(SeekContainerFullScreen);

            fullscreenButtonContainer = new ConstraintContainer
            {
                WidthMode = SizeMode.Fix,
                HeightMode = SizeMode.Fix,
                MarginBottom = 10,
                HorizontalLayoutGravity = LayoutGravity.End,
                VerticalLayoutGravity = LayoutGravity.End,
            };

            scMain.AddChild(fullscreenButtonContainer);

            // FullScreen and NormalScreen are both children of the same container with no
            // visibility set here, so which one shows is left to the code that uses these
            // properties.
            FullScreen = new ImageElement
            {
                HeightMode = SizeMode.Fix,
                WidthMode = SizeMode.Fix,
                PaddingRight = BIGGER_PADDING,
                PaddingBottom = BIGGER_PADDING,
                PaddingTop = BIGGER_PADDING,
                PaddingLeft = BIGGER_PADDING,
                Image = Cyrodor.UI.Core.API.UIElement.Image.FromResource(Images.PlayerMaximize),
            };

            fullscreenButtonContainer.AddChild(FullScreen);

            NormalScreen = new ImageElement
            {
                WidthMode = SizeMode.Fix,
                HeightMode = SizeMode.Fix,
                PaddingRight = BIGGER_PADDING,
                PaddingBottom = BIGGER_PADDING,
                PaddingTop = BIGGER_PADDING,
                PaddingLeft = BIGGER_PADDING,
                Image = Cyrodor.UI.Core.API.UIElement.Image.FromResource(Images.PlayerMinimize),
            };

            fullscreenButtonContainer.AddChild(NormalScreen);

            // The set is cloned from scMain only after both children have been added. Connections
            // are made afterwards, and ApplyTo runs last so the container takes all of them at
            // once.
            SCConstraintSet set = new SCConstraintSet();

            set.Clone(scMain);
            set.ConstrainWidth(SeekContainerFullScreen, -1);

            set.Connect(
                SeekContainerFullScreen,
                ConstraintSide.Left,
                null,
                ConstraintSide.Left,
                0);

            // The seek area's right edge meets the button container's left edge with no gap, so
            // the seek area ends where the toggle button begins.
            set.Connect(
                SeekContainerFullScreen,
                ConstraintSide.Right,
                fullscreenButtonContainer,
                ConstraintSide.Left,
                0);

            set.Connect(
                fullscreenButtonContainer,
                ConstraintSide.Right,
                null,
                ConstraintSide.Right,
                0);

            set.ApplyTo(scMain);
        }

        private void CreateCenterElements()
        {
            UIElementStackContainer controlMenu;

            // The transport row takes half the width and a fifth of the height of
            // ControlsContainer, centered both ways. Each of its three slots takes one third of
            // that width.
            controlMenu = new UIElementStackContainer
            {
                WidthPercent = .5f,
                HeightPercent = .2f,
                Orientation = Orientation.Horizontal,
                VerticalLayoutGravity = LayoutGravity.Center,
                HorizontalLayoutGravity = LayoutGravity.Center,
            };

            ControlsContainer.AddChild(controlMenu);

            Previous = new ImageElement
            {
                WidthPercent = 1f / 3f,
                HeightMode = SizeMode.MatchParent,
                ContentMode = ContentMode.AspectFit,
                Image = Cyrodor.UI.Core.API.UIElement.Image.FromResource(Images.PlayerControlPrevious),
            };

            controlMenu.AddChild(Previous);

            // Play and Pause share this slot. Because it is an absolute container, both fill the
            // same middle third and overlap, instead of being laid side by side by the horizontal
            // stack.
            UIElementAbsoluteContainer containerCentralButton = new UIElementAbsoluteContainer();

            containerCentralButton.WidthPercent = 1f / 3f;
            containerCentralButton.HeightMode = SizeMode.MatchParent;
            controlMenu.AddChild(containerCentralButton);

            Play = new ImageElement
            {
                WidthMode = SizeMode.MatchParent,
                HeightMode = SizeMode.MatchParent,
                ContentMode = ContentMode.AspectFit,
                Image = Cyrodor.UI.Core.API.UIElement.Image.FromResource(Images.PlayerControlPlay),
            };

            containerCentralButton.AddChild(Play);

            Pause = new ImageElement
            {
                WidthMode = SizeMode.MatchParent,
                HeightMode = SizeMode.MatchParent,
                ContentMode = ContentMode.AspectFit,
                Image = Cyrodor.UI.Core.API.UIElement.Image.FromResource(Images.PlayerControlPause),
            };

            containerCentralButton.AddChild(Pause);

            Next = new ImageElement
            {
                WidthPercent = 1f / 3f,
                HeightMode = SizeMode.MatchParent,
                ContentMode = ContentMode.AspectFit,
                Image = Cyrodor.UI.Core.API.UIElement.Image.FromResource(Images.PlayerControlNext),
            };

            controlMenu.AddChild(Next);
        }

        private IAnimation CreateHideAnimation()
        {
            // Fades MainContainer to alpha 0 over 350 ms while scaling it up to 1.04. The show
            // animation scales it back to 1.
            MultiAnimation hiddenDuration = new MultiAnimation(MainContainer)
            {
                Duration = TRANSITION_DURATION_OUT_MS,
                Interpolator = AnimationEasing.EaseOut,
                ToAlpha = 0.0f,
                OnAnimationEndAction = (bool wasCanceled) =>
                {
                    MainContainer.Visibility = Visibility.Invisible;
                    Seek.ShowScrubber = false;
                },
            };

            hiddenDuration.ScaleTo(1.04f, 1.04f);
            return hiddenDuration;
        }

        private IAnimation CreateShowAnimation()
        {
            // Fades to full opacity over 250 ms, a shorter time than the 350 ms hide. ScaleTo(1,
            // 1) undoes the 1.04 enlargement left by the hide animation.
            MultiAnimation show = new MultiAnimation(MainContainer)
            {
                Duration = TRANSITION_DURATION_MS,
                Interpolator = AnimationEasing.EaseOut,
                ToAlpha = 1.0f
            };

            show.ScaleTo(1, 1);
            return show;
        }

        private void CreateSongTypeElement()
        {
            // Placed at the bottom-left corner with margins equal to BIGGER_PADDING. No image is
            // set here, and UpdateLayout changes its bottom margin.
            SongTypeIcon = new ImageElement
            {
                WidthMode = SizeMode.Fix,
                HeightMode = SizeMode.Fix,
                VerticalLayoutGravity = LayoutGravity.End,
                HorizontalLayoutGravity = LayoutGravity.Start,
                MarginBottom = BIGGER_PADDING,
                MarginLeft = BIGGER_PADDING,
                ContentMode = ContentMode.Center,
            };

            MainContainer.AddChild(SongTypeIcon);
        }

        private void CreateTimerElement()
        {
            IPlayerControlsColors colors = PlayerControlsColors.GetInstance();

            // A horizontal row centered at the bottom. It reads current time, a " / " separator,
            // then total time, using a 16-point font on tablets and 12 otherwise.
            timeContainer = new UIElementStackContainer
            {
                WidthMode = SizeMode.Fix,
                HeightMode = SizeMode.Fix,
                Orientation = Orientation.Horizontal,
                HorizontalLayoutGravity = LayoutGravity.Center,
                VerticalLayoutGravity = LayoutGravity.End,
                MarginBottom = BIGGER_PADDING + SMALLER_PADDING,
            };

            MainContainer.AddChild(timeContainer);

            CurrentTime = new TextElement
            {
                Width = 120,
                Height = 20,
                TextColor = colors.CurrentTimeText,
                TextAlignment = TextAlignment.Center,
                Text = StringUtils.FormatSecondsToTimeFormat(0),
                Font = Fonts.BOLD.WithSize(DeviceUtils.IsTablet ? TIMETEXT_FONT_SIZE_TABLET : TIMETEXT_FONT_SIZE)
            };

            timeContainer.AddChild(CurrentTime);

            TextElement separatorTime = new TextElement
            {
                WidthMode = SizeMode.Fix,
                Height = 20,
                Text = " / ",
                TextColor = colors.TimeSeparatorText,
                Font = Fonts.NORMAL.WithSize(DeviceUtils.IsTablet ? TIMETEXT_FONT_SIZE_TABLET : TIMETEXT_FONT_SIZE)
            };

            timeContainer.AddChild(separatorTime);

            TotalTime = new TextElement
            {
                Width = 120,
                Height = 20,
                TextColor = colors.TotalTimeText,
                TextAlignment = TextAlignment.Left,
                Text = StringUtils.FormatSecondsToTimeFormat(0),
                Font = Fonts.NORMAL.WithSize(DeviceUtils.IsTablet ? TIMETEXT_FONT_SIZE_TABLET : TIMETEXT_FONT_SIZE)
            };

            timeContainer.AddChild(TotalTime);
        }

        private void CreateTopLeftElements()
        {
            // The top-left menu holds only the Favorite button. The button has no right padding,
            // so its touch area ends at the icon's right edge.
            topLeftMenu = new UIElementStackContainer
            {
                WidthMode = SizeMode.Fix,
                HeightMode = SizeMode.Fix,
                HorizontalLayoutGravity = LayoutGravity.Start,
                VerticalLayoutGravity = LayoutGravity.Start,
                Orientation = Orientation.Horizontal,
            };

            MainContainer.AddChild(topLeftMenu);

            Favorite = new ImageButtonElement
            {
                WidthMode = SizeMode.Fix,
                HeightMode = SizeMode.Fix,
                PaddingBottom = BIGGER_PADDING,
                PaddingTop = BIGGER_PADDING,
                PaddingLeft = BIGGER_PADDING,
                Image = Images.PlayerAddToFavoriteIcon,
                Visibility = Visibility.Visible,
            };

            topLeftMenu.AddChild(Favorite);
        }

        private void CreateTopRightElements()
        {
            IPlayerControlsColors colors = PlayerControlsColors.GetInstance();

            // ClipsToBounds is false, so children of this menu may draw beyond its bounds. Items
            // run Cast, LeadVocal, then Options in horizontal order.
            topRightMenu = new UIElementStackContainer
            {
                WidthMode = SizeMode.Fix,
                HeightMode = SizeMode.Fix,
                HorizontalLayoutGravity = LayoutGravity.End,
                VerticalLayoutGravity = LayoutGravity.Start,
                Orientation = Orientation.Horizontal,
                ClipsToBounds = false,
            };

            MainContainer.AddChild(topRightMenu);

            Cast = new CastButton
            {
                VerticalLayoutGravity = LayoutGravity.Center,
            };

            topRightMenu.AddChild(Cast);

            // LeadVocal has no right padding; Options' left padding supplies the space between the
            // two icons.
            LeadVocal = new ImageButtonElement
            {
                WidthMode = SizeMode.Fix,
                HeightMode = SizeMode.Fix,
                PaddingBottom = BIGGER_PADDING,
                PaddingTop = BIGGER_PADDING,
                PaddingLeft = BIGGER_PADDING,
                Image = Images.PlayerLeadvocalOff,
                VerticalLayoutGravity = LayoutGravity.Center,
                Visibility = Visibility.Visible,
            };

            topRightMenu.AddChild(LeadVocal);

            // Options is the only item in this menu with right padding, which keeps the last icon
            // away from the screen's right edge.
            Options = new ImageButtonElement
            {
                WidthMode = SizeMode.Fix,
                HeightMode = SizeMode.Fix,
                PaddingRight = BIGGER_PADDING,
                PaddingBottom = BIGGER_PADDING,
                PaddingTop = BIGGER_PADDING,
                PaddingLeft = BIGGER_PADDING,
                Image = Images.PlayerOptionsIcon,
                VerticalLayoutGravity = LayoutGravity.Center,
                Visibility = Visibility.Visible,
            };

            topRightMenu.AddChild(Options);
        }
    }
}

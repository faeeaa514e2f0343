/*
 * Builds a full-screen player overlay and fades it in and out. The constructor fills MainContainer
 * with several groups: a centred previous/play/pause/next row, a top-left favourite button, a
 * top-right row of cast and option buttons, a bottom row holding a full-screen seek slot and the
 * screen-mode buttons, a time readout and a song-type icon. The buffering loader hangs off the
 * view itself, so Show and Hide, which act only on MainContainer, leave it untouched. The Create
 * helpers and both animations read fields set earlier in the constructor, so the order of those
 * steps matters.
 */
using Cyrodor.Chromecast.Core.API.Context;
using Cyrodor.UI.Core.API.Animation;
using Cyrodor.UI.Core.API.Animation.Implementation;
using Cyrodor.UI.Core.API.Property.Interface;
using Cyrodor.UI.Core.API.Style.Interface;
using Cyrodor.UI.Core.API.UIElement;
using Cyrodor.UI.Core.API.UIElement.Container;
using Cyrodor.UI.Core.API.Utils;
using Cyrodor.Video.Core;
using System;
using SyviRen.UI.Core.API.Values.ColorGetters.Player;
using SyviRen.UI.Core.API.Component;

namespace SyviRen.UI.Core.API.View
{
    public sealed class PlayerControlView : UIElementAbsoluteContainer, IPlayerControlsContainer
    {
        public const int SEEK_BAR_ELEMENT_HEIGHT = 40;
        /// <summary>
        /// Used for outer padding and for margins in UpdateLayout: 20 on tablets, 15 otherwise.
        /// </summary>
        private static readonly int BIGGER_PADDING = DeviceUtils.IsTablet ? 20 : 15;
        private const int BAR_HEIGHT = 4;
        /// <summary>
        /// The tighter spacing: 10 on tablets, 8 otherwise. It is added to SEEK_BAR_ELEMENT_HEIGHT
        /// for the full-screen time margin.
        /// </summary>
        private static readonly int SMALLER_PADDING = DeviceUtils.IsTablet ? 10 : 8;
        private const int SCRUBBER_SIZE = 14;
        private const int TIMETEXT_FONT_SIZE = 12;
        private const int TIMETEXT_FONT_SIZE_TABLET = 16;
        private const int TRANSITION_DURATION_MS = 250;
        private const int TRANSITION_DURATION_OUT_MS = 350;

        /// <summary>
        /// Read by CreateTopRightElements during construction to build the cast button.
        /// </summary>
        private readonly IChromecastContext chromecastContext;

        /// <summary>
        /// Kept as a field so UpdateLayout can change its bottom margin after construction.
        /// </summary>
        private IUIElementContainer fullscreenButtonContainer;
        private IAnimation hideAnimation;
        private IAnimation showAnimation;
        private IUIElementContainer timeContainer;
        /// <summary>
        /// Held as a field only so the helper can fill it.
        /// </summary>
        private UIElementStackContainer topLeftMenu;

        private IUIElementContainer topRightMenu;

        public PlayerControlView(IChromecastContext chromecastContext)
        {
            // The null check must come before the Create calls, because CreateTopRightElements
            // dereferences this context while the constructor runs.
            this.chromecastContext = chromecastContext ?? throw new ArgumentNullException(nameof(chromecastContext));

            IPlayerControlsColors playerControlsColors = PlayerControlsColors.GetInstance();
            WidthMode = SizeMode.MATCH_PARENT;
            HeightMode = SizeMode.MATCH_PARENT;
            // MainContainer is the part that Show and Hide fade and scale, and its background
            // colour covers the whole view. It must exist before any Create helper runs, since
            // they all add children to it or to ControlsContainer.
            MainContainer = new UIElementAbsoluteContainer
            {
                WidthMode = SizeMode.MATCH_PARENT,
                HeightMode = SizeMode.MATCH_PARENT,
                BackgroundColor = playerControlsColors.Background
            };
            AddChild(MainContainer);

            ControlsContainer = new UIElementAbsoluteContainer
            {
                WidthMode = SizeMode.MATCH_PARENT,
                HeightMode = SizeMode.MATCH_PARENT
            };
            MainContainer.AddChild(ControlsContainer);

            // Later helpers add their children to MainContainer after ControlsContainer, and
            // CreateTimerElement must run before any UpdateLayout call, which reads timeContainer.
            CreateCenterElements();
            CreateTopRightElements();
            CreateTopLeftElements();
            CreateBottomElements();
            CreateTimerElement();
            CreateSongTypeElement();

            // Built after the Create helpers but before the animations, because the hide
            // animation's end action writes Seek.ShowScrubber. This class does not add it to any
            // container.
            Seek = new SeekBarElement
            {
                Height = SEEK_BAR_ELEMENT_HEIGHT,
                WidthMode = SizeMode.MATCH_PARENT,
                MinimumTrackColor = playerControlsColors.SeekMin,
                MaximumTrackColor = playerControlsColors.SeekMax,
                BufferingTrackColor = playerControlsColors.SeekBuffering,
                BarHeight = BAR_HEIGHT,
                ScrubberSize = SCRUBBER_SIZE,
                ShowScrubber = true,
                EnableTouch = true
            };

            Buffering = new LoaderElement
            {
                WidthMode = SizeMode.WRAP_CONTENT,
                HeightMode = SizeMode.WRAP_CONTENT,
                Color = playerControlsColors.BufferingLoader,
                VerticalLayoutGravity = LayoutGravity.CENTER,
                HorizontalLayoutGravity = LayoutGravity.CENTER
            };
            // Added to the view rather than to MainContainer, so hiding the controls does not hide
            // the loader.
            AddChild(Buffering);

            // Both animations target MainContainer, so they are built only after it is assigned.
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

        public IUIElementContainer SeekContainerFullScreen { get; set; }

        public IImageElement SongTypeIcon { get; set; }

        public ITextElement TotalTime { get; set; }

        /// <summary>
        /// Starts the fade-out only while MainContainer is VISIBLE. Visibility flips to INVISIBLE
        /// only when the animation ends. Until then a repeated Hide starts the animation again, and
        /// a Show call returns without acting. After Dispose, hideAnimation is null, so the call
        /// does nothing.
        /// </summary>
        public void Hide()
        {
            if (MainContainer.Visibility == Visibility.VISIBLE)
            {
                hideAnimation?.Start();
            }
        }

        /// <summary>
        /// Sets opacity to 0 before starting the animation so the fade runs from fully transparent
        /// to ToAlpha 1. The scrubber is switched back on at once rather than at the end, undoing
        /// what the hide end action turned off.
        /// </summary>
        public void Show()
        {
            if (MainContainer.Visibility != Visibility.VISIBLE)
            {
                MainContainer.Visibility = Visibility.VISIBLE;
                MainContainer.Opacity = 0;

                showAnimation?.Start();

                Seek.ShowScrubber = true;
            }
        }

        /// <summary>
        /// Moves the bottom items above the seek bar in full-screen mode. On a phone, fullscreen
        /// gives the time row 40 + 8 = 48 and the song icon 40 + 15 = 55; non-fullscreen gives both
        /// 15. On a tablet these become 50, 60 and 20. The construction-time time margin of 23
        /// (phone) or 30 (tablet) is not restored by either branch.
        /// </summary>
        public void UpdateLayout(bool fullscreen)
        {
            timeContainer.MarginBottom = fullscreen ? SEEK_BAR_ELEMENT_HEIGHT + SMALLER_PADDING : BIGGER_PADDING;
            fullscreenButtonContainer.MarginBottom = fullscreen ? 0 : 5;
            SongTypeIcon.MarginBottom = fullscreen ? SEEK_BAR_ELEMENT_HEIGHT + BIGGER_PADDING : BIGGER_PADDING;
        }

        /// <summary>
        /// Releases the two animations and nulls them, so later Show or Hide calls skip starting
        /// them through the null checks. Child elements are left to the base class, which is called
        /// last.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                hideAnimation?.Dispose();
                hideAnimation = null;
                showAnimation?.Dispose();
                showAnimation = null;

                topRightMenu = null;
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out the bottom row with a constraint set. The seek slot's left edge is tied to the
        /// row's left edge and its right edge to the left of the screen-mode button box. The box is
        /// pinned to the right, so the slot stretches across whatever width the buttons leave.
        /// </summary>
        private void CreateBottomElements()
        {
            ConstraintContainer container = new ConstraintContainer
            {
                WidthMode = SizeMode.MATCH_PARENT,
                HeightMode = SizeMode.WRAP_CONTENT,
                HorizontalLayoutGravity = LayoutGravity.CENTER,
                VerticalLayoutGravity = LayoutGravity.BOTTOM
            };
            MainContainer.AddChild(container);

            // Starts INVISIBLE and has only padding here; it is an empty slot exposed for callers
            // to fill and show.
            SeekContainerFullScreen = new ConstraintContainer
            {
                WidthMode = SizeMode.FIXED,
                Height = SEEK_BAR_ELEMENT_HEIGHT,
                PaddingLeft = BIGGER_PADDING,
                VerticalLayoutGravity = LayoutGravity.CENTER,
                Visibility = Visibility.INVISIBLE
            };
            container.AddChild(SeekContainerFullScreen);

            // Holds both FullScreen and NormalScreen in the same box; which one is visible is not
            // decided here.
            fullscreenButtonContainer = new ConstraintContainer
            {
                WidthMode = SizeMode.WRAP_CONTENT,
                HeightMode = SizeMode.WRAP_CONTENT,
                MarginBottom = 5,
                HorizontalLayoutGravity = LayoutGravity.RIGHT,
                VerticalLayoutGravity = LayoutGravity.RIGHT
            };
            container.AddChild(fullscreenButtonContainer);

            FullScreen = new ImageElement
            {
                HeightMode = SizeMode.WRAP_CONTENT,
                WidthMode = SizeMode.WRAP_CONTENT,
                PaddingRight = BIGGER_PADDING,
                PaddingBottom = BIGGER_PADDING,
                PaddingTop = BIGGER_PADDING,
                PaddingLeft = BIGGER_PADDING,
                Image = Cyrodor.UI.Core.API.UIElement.Image.FromResource(Images.PlayerMaximize)
            };
            fullscreenButtonContainer.AddChild(FullScreen);

            NormalScreen = new ImageElement
            {
                WidthMode = SizeMode.WRAP_CONTENT,
                HeightMode = SizeMode.WRAP_CONTENT,
                PaddingRight = BIGGER_PADDING,
                PaddingBottom = BIGGER_PADDING,
                PaddingTop = BIGGER_PADDING,
                PaddingLeft = BIGGER_PADDING,
                Image = Cyrodor.UI.Core.API.UIElement.Image.FromResource(Images.PlayerMinimize)
            };
            fullscreenButtonContainer.AddChild(NormalScreen);

            // Cloning copies the container's current children into the set, so the elements must
            // already be added before the connections are declared and applied.
            SCConstraintSet set = new SCConstraintSet();
            set.Clone(container);

            set.ConstrainWidth(SeekContainerFullScreen, -1);
            set.Connect(SeekContainerFullScreen, ConstraintSide.Left, null, ConstraintSide.Left);
            set.Connect(SeekContainerFullScreen, ConstraintSide.Right, fullscreenButtonContainer, ConstraintSide.Left);
            set.Connect(fullscreenButtonContainer, ConstraintSide.Right, null, ConstraintSide.Right);

            set.ApplyTo(container);
        }

        /// <summary>
        /// The centre row takes half the width and a fifth of the height of ControlsContainer. It
        /// is split into three equal thirds: previous, a middle cell, and next.
        /// </summary>
        private void CreateCenterElements()
        {
            UIElementStackContainer center = new UIElementStackContainer
            {
                WidthPercent = 0.50f,
                HeightPercent = 0.2f,
                Orientation = Orientation.HORIZONTAL,
                VerticalLayoutGravity = LayoutGravity.CENTER,
                HorizontalLayoutGravity = LayoutGravity.CENTER
            };
            ControlsContainer.AddChild(center);

            Previous = new ImageElement
            {
                WidthPercent = 0.33333334f,
                HeightMode = SizeMode.MATCH_PARENT,
                ContentMode = ContentMode.ASPECT_FILL_CENTER,
                Image = Cyrodor.UI.Core.API.UIElement.Image.FromResource(Images.PlayerControlPrevious)
            };
            center.AddChild(Previous);

            // The middle third is an absolute container, so Play and Pause both fill the same cell
            // instead of being laid side by side.
            UIElementAbsoluteContainer absoluteContainer = new UIElementAbsoluteContainer
            {
                WidthPercent = 0.33333334f,
                HeightMode = SizeMode.MATCH_PARENT
            };
            center.AddChild(absoluteContainer);

            Play = new ImageElement
            {
                WidthMode = SizeMode.MATCH_PARENT,
                HeightMode = SizeMode.MATCH_PARENT,
                ContentMode = ContentMode.ASPECT_FILL_CENTER,
                Image = Cyrodor.UI.Core.API.UIElement.Image.FromResource(Images.PlayerControlPlay)
            };
            absoluteContainer.AddChild(Play);

            Pause = new ImageElement
            {
                WidthMode = SizeMode.MATCH_PARENT,
                HeightMode = SizeMode.MATCH_PARENT,
                ContentMode = ContentMode.ASPECT_FILL_CENTER,
                Image = Cyrodor.UI.Core.API.UIElement.Image.FromResource(Images.PlayerControlPause)
            };
            absoluteContainer.AddChild(Pause);

            Next = new ImageElement
            {
                WidthPercent = 0.33333334f,
                HeightMode = SizeMode.MATCH_PARENT,
                ContentMode = ContentMode.ASPECT_FILL_CENTER,
                Image = Cyrodor.UI.Core.API.UIElement.Image.FromResource(Images.PlayerControlNext)
            };
            center.AddChild(Next);
        }

        /// <summary>
        /// Fades MainContainer to alpha 0 over 350 ms while scaling it to 1.04. The end action
        /// marks the container INVISIBLE and hides the scrubber, which is what lets Hide and Show
        /// tell the two states apart.
        /// </summary>
        private IAnimation CreateHideAnimation()
        {
            MultiAnimation multiAnimation = new MultiAnimation(MainContainer)
            {
                Duration = TRANSITION_DURATION_OUT_MS,
                Interpolator = AnimationEasing.EaseIn,
                ToAlpha = 0,
                OnAnimationEndAction = x =>
                {
                    MainContainer.Visibility = Visibility.INVISIBLE;
                    Seek.ShowScrubber = false;
                }
            };
            multiAnimation.ScaleTo(1.04f, 1.04f);
            return multiAnimation;
        }

        /// <summary>
        /// Fades back to alpha 1 over 250 ms and returns the scale to 1, undoing the 1.04 scale
        /// left by the hide animation.
        /// </summary>
        private IAnimation CreateShowAnimation()
        {
            MultiAnimation multiAnimation = new MultiAnimation(MainContainer)
            {
                Duration = TRANSITION_DURATION_MS,
                Interpolator = AnimationEasing.EaseIn,
                ToAlpha = 1
            };
            multiAnimation.ScaleTo(1f, 1f);
            return multiAnimation;
        }

        /// <summary>
        /// No image is set here; callers assign it through SongTypeIcon. Its bottom margin is later
        /// changed by UpdateLayout.
        /// </summary>
        private void CreateSongTypeElement()
        {
            SongTypeIcon = new ImageElement
            {
                WidthMode = SizeMode.WRAP_CONTENT,
                HeightMode = SizeMode.WRAP_CONTENT,
                VerticalLayoutGravity = LayoutGravity.BOTTOM,
                HorizontalLayoutGravity = LayoutGravity.LEFT,
                MarginBottom = BIGGER_PADDING,
                MarginLeft = BIGGER_PADDING,
                ContentMode = ContentMode.SCALE_TO_FILL
            };
            MainContainer.AddChild(SongTypeIcon);
        }

        /// <summary>
        /// Builds the current-time / total-time readout. Both times get the same fixed width and
        /// are aligned towards the separator, so the " / " stays centred whatever the text lengths.
        /// Both start with zero seconds formatted.
        /// </summary>
        private void CreateTimerElement()
        {
            IPlayerControlsColors playerControlsColors = PlayerControlsColors.GetInstance();
            // The initial bottom margin is BIGGER_PADDING + SMALLER_PADDING, which is 23 on a
            // phone and 30 on a tablet.
            timeContainer = new UIElementStackContainer
            {
                WidthMode = SizeMode.WRAP_CONTENT,
                HeightMode = SizeMode.WRAP_CONTENT,
                Orientation = Orientation.HORIZONTAL,
                HorizontalLayoutGravity = LayoutGravity.CENTER,
                VerticalLayoutGravity = LayoutGravity.BOTTOM,
                MarginBottom = BIGGER_PADDING + SMALLER_PADDING
            };
            MainContainer.AddChild(timeContainer);

            // The font size is 16 on tablets and 12 otherwise. The current time is bold while the
            // separator and total time use the normal weight.
            CurrentTime = new TextElement
            {
                Width = 120,
                Height = 20,
                TextColor = playerControlsColors.CurrentTimeText,
                TextAlignment = TextAlignment.BOTTOM_RIGHT,
                Text = StringUtils.FormatSecondsToTimeFormat(0),
                Font = Values.Fonts.BOLD.WithSize(DeviceUtils.IsTablet ? TIMETEXT_FONT_SIZE_TABLET : TIMETEXT_FONT_SIZE)
            };
            timeContainer.AddChild(CurrentTime);

            TextElement time2 = new TextElement
            {
                WidthMode = SizeMode.WRAP_CONTENT,
                Height = 20,
                Text = " / ",
                TextColor = playerControlsColors.TimeSeparatorText,
                Font = Values.Fonts.NORMAL.WithSize(DeviceUtils.IsTablet ? TIMETEXT_FONT_SIZE_TABLET : TIMETEXT_FONT_SIZE)
            };
            timeContainer.AddChild(time2);

            TotalTime = new TextElement
            {
                Width = 120,
                Height = 20,
                TextColor = playerControlsColors.TotalTimeText,
                TextAlignment = TextAlignment.BOTTOM_LEFT,
                Text = StringUtils.FormatSecondsToTimeFormat(0),
                Font = Values.Fonts.NORMAL.WithSize(DeviceUtils.IsTablet ? TIMETEXT_FONT_SIZE_TABLET : TIMETEXT_FONT_SIZE)
            };
            timeContainer.AddChild(TotalTime);
        }

        /// <summary>
        /// Places the favourite button in a horizontal row at the top left. The button has no right
        /// padding, so it adds padding only on the outer sides.
        /// </summary>
        private void CreateTopLeftElements()
        {
            topLeftMenu = new UIElementStackContainer
            {
                WidthMode = SizeMode.WRAP_CONTENT,
                HeightMode = SizeMode.WRAP_CONTENT,
                HorizontalLayoutGravity = LayoutGravity.LEFT,
                VerticalLayoutGravity = LayoutGravity.LEFT,
                Orientation = Orientation.HORIZONTAL
            };
            MainContainer.AddChild(topLeftMenu);

            Favorite = new ImageButtonElement
            {
                WidthMode = SizeMode.WRAP_CONTENT,
                HeightMode = SizeMode.WRAP_CONTENT,
                PaddingBottom = BIGGER_PADDING,
                PaddingTop = BIGGER_PADDING,
                PaddingLeft = BIGGER_PADDING,
                Image = Images.PlayerAddToFavoriteIcon,
                Visibility = Visibility.VISIBLE
            };
            topLeftMenu.AddChild(Favorite);
        }

        /// <summary>
        /// Fills the top-right row from left to right with an AirPlay element (added only when the
        /// platform check runs the first delegate), the cast button, lead vocal, and options.
        /// </summary>
        private void CreateTopRightElements()
        {
            IPlayerControlsColors playerControlsColors = PlayerControlsColors.GetInstance();
            topRightMenu = new UIElementStackContainer
            {
                WidthMode = SizeMode.WRAP_CONTENT,
                HeightMode = SizeMode.WRAP_CONTENT,
                HorizontalLayoutGravity = LayoutGravity.RIGHT,
                VerticalLayoutGravity = LayoutGravity.LEFT,
                Orientation = Orientation.HORIZONTAL,
                ClipsToBounds = false
            };
            MainContainer.AddChild(topRightMenu);

            // Only the first delegate is given; the other two platform branches are null, so
            // nothing is added in those cases.
            DeviceUtils.OnPlatform(() =>
            {
                AirplayElement airplayElement = new AirplayElement();
                topRightMenu.AddChild(airplayElement);
            }, null, null);

            // The cast button comes from the context rather than being constructed here. It is
            // then flattened (no corner radius or border) and recoloured to match the other
            // buttons.
            var chromecastButton = chromecastContext.CreateChromecastButton();
            chromecastButton.CornerRadius = 0;
            chromecastButton.BorderWidth = 0;
            chromecastButton.BackgroundColor = playerControlsColors.ChromecastButtonBackground;
            chromecastButton.TintColor = playerControlsColors.ChromecastButtonTint;
            // One side gets SMALLER_PADDING while the others get BIGGER_PADDING, tightening the
            // gap on that side of the cast button.
            chromecastButton.SetPadding(BIGGER_PADDING, BIGGER_PADDING, SMALLER_PADDING, BIGGER_PADDING);

            topRightMenu.AddChild(chromecastButton);

            // Lead vocal has no right padding, so the space between it and Options comes only from
            // Options' left padding.
            LeadVocal = new ImageButtonElement
            {
                WidthMode = SizeMode.WRAP_CONTENT,
                HeightMode = SizeMode.WRAP_CONTENT,
                PaddingBottom = BIGGER_PADDING,
                PaddingTop = BIGGER_PADDING,
                PaddingLeft = BIGGER_PADDING,
                Image = Images.PlayerLeadvocalOff,
                Visibility = Visibility.VISIBLE
            };
            topRightMenu.AddChild(LeadVocal);

            // As the last item in the row, Options is the only one given right padding, which
            // keeps it off the screen edge.
            Options = new ImageButtonElement
            {
                WidthMode = SizeMode.WRAP_CONTENT,
                HeightMode = SizeMode.WRAP_CONTENT,
                PaddingRight = BIGGER_PADDING,
                PaddingBottom = BIGGER_PADDING,
                PaddingTop = BIGGER_PADDING,
                PaddingLeft = BIGGER_PADDING,
                Image = Images.PlayerOptionsIcon,
                VerticalLayoutGravity = LayoutGravity.CENTER,
                Visibility = Visibility.VISIBLE
            };
            topRightMenu.AddChild(Options);
        }
    }
}

/*
 * Builds and lays out the karaoke player screen: a 16:9 video area with casting overlay and
 * controls, an optional create-account or subscribe banner above it, a seek bar, a song queue
 * panel, and an optional song info panel. CreateUIElements creates every element once. Afterwards,
 * the IPlayerView property setters, Rotate and the FullScreen toggle resize, show, hide or
 * reparent those elements. Heights come from CalculatePlayerDimensions and are cached in fields,
 * so the constraint rebuilding in ResetPlayerConstraints and UpdateCreateSubscribeButtonVisibility
 * always uses the latest values. User taps are turned into PlayerViewCommand values and raised
 * through OnCommand.
 */
using System;
using Android.Animation;
using Communication.Galaxie.Model;
using SyviRen.Core.Constants;
using SyviRen.Core.Controller;
using static SyviRen.Core.Model.PlayerModel;
using SyviRen.Core.Player;
using SyviRen.Core.Resources;
using SyviRen.Core.Settings;
using SyviRen.Core.Values;
using SyviRen.Core.Values.ColorGetters.Player;
using BeldeFen;
using Cyrodor.UI.Core.API.Utils;
using Cyrodor.UI.Core.API.Extension;
using Cyrodor.UI.Core.API.Property.Interface;
using Cyrodor.UI.Core.API;
using Cyrodor.UI.Core.API.Service;
using Cyrodor.UI.Core.API.View;
using Cyrodor.UI.Core.API.UIElement;
using Cyrodor.UI.Core.API.UIElement.Container;
using Cyrodor.UI.Core.API.Component;
using Cyrodor.UI.Core.API.Style.Interface;
using Cyrodor.Video.Core;
using Image = Cyrodor.UI.Core.API.UIElement.Image;

namespace SyviRen.Core.View
{
    /// <summary>
    /// Nearly every setter and method here dereferences elements built in CreateUIElements, so they
    /// can only be used after that method has run.
    /// </summary>
    public class PlayerView : BaseView, IPlayerView
    {
        /// <summary>
        /// Fraction of the screen width a tablet portrait side panel may take when that exceeds
        /// SIDE_PANEL_WIDTH.
        /// </summary>
        private const double SIDE_PANEL_DESIRABLE_PROPORTION = 0.33;
        /// <summary>
        /// Minimum side panel width; CalculatePlayerDimensions replaces it only with a larger
        /// proportional width.
        /// </summary>
        private const int SIDE_PANEL_WIDTH = 375;
        /// <summary>
        /// Used as the banner's vertical padding, and also reused as a font size and as text
        /// margins in the queue panel.
        /// </summary>
        private const int SUBCRIPTION_BUTTON_MARGIN = 15;

        private readonly IRotationService rotationService;

        private ConstraintContainer castingContainer;

        private IImageElement castingIcon;

        private bool createAccountButtonVisible;

        private IButtonElement createSubscribeButton;

        private IUIElementContainer createSubscribeButtonContainer;

        /// <summary>
        /// Banner height when shown: the generic button style height plus SUBCRIPTION_BUTTON_MARGIN
        /// above and below, for example 44 + 15 * 2 = 74.
        /// </summary>
        private int createSubscribeButtonElementTotalHeight;

        private IImageElement emptyPlayerContainer;

        private bool fullScreen;

        /// <summary>
        /// Full-screen host for the video, casting overlay and controls; a caller must add it to a
        /// window through AttachFullScreen.
        /// </summary>
        private IUIElementContainer fullScreenContainer;

        private ConstraintContainer playerContainer;

        /// <summary>
        /// Height of playerContainer: the video height, the banner height when it is shown, and 20
        /// more.
        /// </summary>
        private int playerContainerHeight;

        private IUIElementContainer playerElementContainer;

        private IPlayerInfoContainer playerInfo;

        /// <summary>
        /// Height of the 16:9 video area from CalculatePlayerDimensions; also sets the seek bar
        /// offset.
        /// </summary>
        private int playerTotalHeight;

        private IImageElement recenterIconElement;

        private IImageElement repeatIconElement;

        private ConstraintContainer songQueueContainer;

        private IUIElementContainer songQueueControlsContainer;

        private IUIElementContainer songQueueInfosContainer;

        private ITextElement songQueueInfoTextElement;

        private bool subscribeButtonVisible;

        private VideoElement videoPlayerElement;

        /// <summary>
        /// Last applied casting mode; the setter compares against it so that repeated values do
        /// nothing.
        /// </summary>
        private CastingType castingType;

        public PlayerView(IRotationService rotationService)
        {
            this.rotationService = rotationService ?? throw new ArgumentNullException(nameof(rotationService));
        }

        /// <summary>
        /// Starts as a no-op delegate so raising the event never needs a null check, even with no
        /// subscribers.
        /// </summary>
        public event Action<PlayerViewCommand> OnCommand = a => { };

        public CastingType CastingType
        {
            set
            {
                // Only a change of mode touches the UI; any mode not listed in the switch only
                // updates the stored value.
                if (castingType != value)
                {
                    castingType = value;
                    switch (castingType)
                    {
                        case CastingType.None:
                            castingContainer.Visibility = Visibility.Gone;
                            break;
                        case CastingType.Chromecast:
                            castingContainer.Visibility = Visibility.Visible;
                            castingIcon.Image = Image.FromResource(Images.DefaultCastDeviceConnectedIcon);
                            break;
                        case CastingType.DLNA:
                            castingContainer.Visibility = Visibility.Visible;
                            castingIcon.Image = Image.FromResource(Images.DlnaCastDeviceConnectedIcon);
                            break;
                    }
                }
            }
        }

        public bool CreateAccountButtonVisible
        {
            get => createAccountButtonVisible;
            set
            {
                if (value != createAccountButtonVisible)
                {
                    createAccountButtonVisible = value;
                    // Turning this on clears the subscribe flag field directly, so only one of the
                    // two states is set and the shared button takes the create-account text;
                    // turning it off leaves the text as is and only hides the banner.
                    if (createAccountButtonVisible)
                    {
                        subscribeButtonVisible = false;
                        // The Torsavio brand shows the label in its original case, and other brands
                        // show it in upper case.
                        createSubscribeButton.Text = AppType.Brand == Communication.Galaxie.AppBrand.SELLEZO
                            ? Strings.CreateAccountButtonText
                            : Strings.CreateAccountButtonText.ToUpper();
                    }

                    // Recomputes the banner visibility and the container heights for the new flag
                    // combination.
                    UpdateCreateSubscribeButtonVisibility();
                }
            }
        }

        public bool EmptyImageVisible
        {
            set => emptyPlayerContainer.Visibility = value ? Visibility.Visible : Visibility.Gone;
        }

        public bool FullScreen
        {
            get => fullScreen;
            set
            {
                // Any repeat of the current value is ignored, so the elements are never reparented
                // twice.
                if (fullScreen != value)
                {
                    fullScreen = value;
                    // Moves the video, casting overlay and controls first, so the control layout
                    // and the seek bar placement below work on their new parent.
                    ChangeVideoPlayerParent(fullScreen);
                    // The FullScreen and NormalScreen elements are swapped with Invisible rather
                    // than Gone, so each one keeps its space in the layout while hidden.
                    PlayerControlView.FullScreen.Visibility = value ? Visibility.Invisible : Visibility.Visible;
                    PlayerControlView.NormalScreen.Visibility = value ? Visibility.Visible : Visibility.Invisible;
                    PlayerControlView.UpdateLayout(fullScreen);

                    if (fullScreen)
                    {
                        AddSeekToFullScreen();
                    }
                    else
                    {
                        // When leaving full screen, the seek bar returns to playerContainer, and
                        // the constraints are then rebuilt around the current banner state.
                        AddSeekToNormal();
                        ResetPlayerConstraints();
                    }
                }
            }
        }

        public bool HasSongInfoPanel { get; set; }

        public PlayerControlView PlayerControlView { get; private set; }

        public bool PlayerControlVisible
        {
            set
            {
                // The seek bar is toggled separately because it is not always a child of
                // PlayerControlView: it lives in playerContainer or in the full-screen seek
                // container.
                PlayerControlView.Visibility = value ? Visibility.Visible : Visibility.Gone;
                PlayerControlView.Seek.Visibility = value ? Visibility.Visible : Visibility.Gone;
            }
        }

        public bool PlayerInfoVisible
        {
            set
            {
                // playerInfo exists only when HasSongInfoPanel was true at creation time, so the
                // setter does nothing otherwise.
                if (playerInfo != null)
                {
                    playerInfo.Visibility = value ? Visibility.Visible : Visibility.Gone;
                }
            }
        }

        public bool QueueControlVisible
        {
            set => songQueueControlsContainer.Visibility = value ? Visibility.Visible : Visibility.Gone;
        }

        public bool RecenterVisible
        {
            set => recenterIconElement.Visibility = value ? Visibility.Visible : Visibility.Gone;
        }

        public bool ShuffleIconEnable { set { } }

        public IListElement SongQueueListElement { get; private set; }

        public bool SubscribeButtonVisible
        {
            get => subscribeButtonVisible;
            set
            {
                // Mirrors CreateAccountButtonVisible: showing the subscribe state clears the
                // create-account field and puts the subscribe text on the same shared button.
                if (value != subscribeButtonVisible)
                {
                    subscribeButtonVisible = value;
                    if (subscribeButtonVisible)
                    {
                        createAccountButtonVisible = false;
                        createSubscribeButton.Text = AppType.Brand == Communication.Galaxie.AppBrand.SELLEZO
                            ? Strings.SubscribeNowButtonText
                            : Strings.SubscribeNowButtonText.ToUpper();
                    }

                    UpdateCreateSubscribeButtonVisibility();
                }
            }
        }

        public bool VideoPlayerVisible
        {
            set => videoPlayerElement.Visibility = value ? Visibility.Visible : Visibility.Gone;
        }

        public void AttachFullScreen(IUIForegroundWindow iUIForegroundWindow)
        {
            // Only makes the full-screen container part of the window; the content moves into it
            // when FullScreen becomes true.
            iUIForegroundWindow.AddChild(fullScreenContainer);
        }

        public void ChangeSongQueueListRepeatState(SongQueueRepeatType type)
        {
            switch (type)
            {
                // None and RepeatAll use the same icon; None is shown only by the 0.5 opacity.
                case SongQueueRepeatType.None:
                    repeatIconElement.Image = Image.FromResource(Images.QueuelistRepeat);
                    repeatIconElement.Opacity = 0.5f;
                    break;
                case SongQueueRepeatType.RepeatAll:
                    repeatIconElement.Image = Image.FromResource(Images.QueuelistRepeat);
                    repeatIconElement.Opacity = 1;
                    break;
                case SongQueueRepeatType.RepeatOneSong:
                    repeatIconElement.Image = Image.FromResource(Images.QueuelistRepeat1);
                    repeatIconElement.Opacity = 1;
                    break;
                default:
                    // Any repeat type not covered above throws instead of leaving the icon
                    // unchanged.
                    throw new NotImplementedException($"PlayerController.OnSongQueueRepeatStateChanged hasn't been implemented for {type}");
            }
        }

        public void DetachFullScreen(IUIForegroundWindow iUIForegroundWindow)
        {
            iUIForegroundWindow.RemoveChild(fullScreenContainer);
        }

        public void Rotate(DeviceConfig deviceConfig)
        {
            // Dimensions are recalculated from the current device configuration, so the width and
            // the 16:9 height follow the new screen size.
            CalculatePlayerDimensions(out int width, out int playerH, out int sidePanelWidth);
            playerTotalHeight = playerH;

            // The banner's height counts only while one of its two states is on, for example 450 +
            // 74 = 524 and a container height of 544.
            var createAccountButtonSize = CreateAccountButtonVisible || SubscribeButtonVisible
                ? createSubscribeButtonElementTotalHeight
                : 0;
            var totalHeight = (playerTotalHeight + createAccountButtonSize);
            playerContainerHeight = totalHeight + 20;

            playerElementContainer.Width = width;
            playerElementContainer.Height = playerTotalHeight;

            playerContainer.Width = width;
            playerContainer.Height = playerContainerHeight;

            // In landscape the queue sits below the player at full player width and fills the rest
            // of the height; the info panel is hidden because it would take the same space.
            if (rotationService.DeviceConfig.Orientation == DeviceOrientation.Landscape)
            {
                songQueueContainer.VerticalLayoutGravity = LayoutGravity.End;
                songQueueContainer.HorizontalLayoutGravity = LayoutGravity.Start;

                songQueueContainer.Width = width;
                songQueueContainer.HeightMode = SizeMode.MatchParent;
                songQueueContainer.MarginTop = totalHeight;

                if (HasSongInfoPanel)
                {
                    playerInfo.Visibility = Visibility.Invisible;
                }
            }
            else
            {
                // In portrait with an info panel, the queue becomes a right-hand side panel and
                // the info panel takes the space below the player. Without an info panel, the
                // queue keeps its earlier placement.
                if (HasSongInfoPanel)
                {
                    songQueueContainer.Width = sidePanelWidth;
                    songQueueContainer.HeightMode = SizeMode.MatchParent;
                    songQueueContainer.HorizontalLayoutGravity = LayoutGravity.End;
                    songQueueContainer.MarginTop = 0;

                    playerInfo.MarginTop = totalHeight;
                    playerInfo.Width = width;
                    playerInfo.Visibility = Visibility.Visible;
                }
            }

            // In full screen the seek bar is inside the full-screen container, so playerContainer
            // constraints are left alone until full screen ends.
            if (!fullScreen)
            {
                ResetPlayerConstraints();
            }
        }

        public void SetQueueInfoText(string queueInfo)
        {
            var colors = PlayerSongQueueColors.GetInstance();

            var textAttributes = new TextAttributes
            {
                Font = songQueueInfoTextElement.Font,
                TextColor = colors.InfoTextAttributed
            };

            // The text reads NowPlaying in upper case, a space, then queueInfo, for example "…
            // 3/10". queueInfo is passed as the part to receive textAttributes, which use the
            // element's font with the attributed colour.
            songQueueInfoTextElement.AttributedText = songQueueInfoTextElement.MakeAttributedText($"{Strings.NowPlaying.ToUpper()} {queueInfo}", new[]
            {
                queueInfo
            }, textAttributes);
        }

        public void SetVideoPlayer(IVideoPlayer player)
        {
            videoPlayerElement.SetPlayer(player);
            // The element is created with default controls on; once a player is attached they are
            // switched off.
            videoPlayerElement.UseDefaultControls = false;
        }

        public void UpdateSongInfo(KaraokeSong song, KaraokePlayInfo playInfo)
        {
            if (HasSongInfoPanel)
            {
                // A null song leaves the title, author and poster showing their previous values;
                // an empty cover URL clears the poster image.
                if (song != null)
                {
                    playerInfo.Title.Text = song.Name;
                    playerInfo.Author.Text = song.ArtistDisplay;

                    playerInfo.Poster.Image = !string.IsNullOrEmpty(song.CoverMedium)
                        ? Image.FromUrl(song.CoverMedium)
                        : null;
                }

                // The footer with key, genre, duration and year is shown only when the play info
                // refers to this same song ID; in any other case it is hidden.
                if (playInfo != null && song != null && playInfo.SongId == song.ID)
                {
                    playerInfo.FooterElement.Visibility = Visibility.Visible;
                    playerInfo.Key.Text = song.Key;
                    playerInfo.Genre.Text = song.Genre;
                    // Duration comes from the play info in seconds and is formatted by
                    // StringUtils, not taken from the song.
                    playerInfo.Duration.Text = StringUtils.FormatSecondsToTimeFormat(playInfo.DurationInSec);
                    playerInfo.Year.Text = song.Year;
                }
                else
                {
                    playerInfo.FooterElement.Visibility = Visibility.Gone;
                }
            }
        }

        protected void CreateLayout()
        {
            View.BackgroundColor = PlayerColors.GetInstance().Background;
        }

        protected override void CreateUIElements()
        {
            // The brand chooses the button style here, and the text casing in the two visibility
            // setters.
            var isTorsavio = AppType.Brand == Communication.Galaxie.AppBrand.SELLEZO;
            var playerColors = PlayerColors.GetInstance();

            PlayerControlView = new PlayerControlView();

            // Initial sizes come from the device configuration at creation time; Rotate
            // recalculates them later.
            CalculatePlayerDimensions(out int width, out int playerH, out int sidePanelWidth);
            playerTotalHeight = playerH;
            createSubscribeButtonElementTotalHeight = Values.StyleGetters.Component.GenericButtonStyle.GetInstance().Height + (SUBCRIPTION_BUTTON_MARGIN * 2);
            
            // The banner starts collapsed at height 0 and invisible.
            // UpdateCreateSubscribeButtonVisibility, called at the end of this method, switches it
            // to wrap height when a state is on.
            createSubscribeButtonContainer = new UIElementAbsoluteContainer
            {
                Height = 0,
                WidthMode = SizeMode.MatchParent,
                BackgroundColor = playerColors.SubscribeContainerBackground,
                PaddingTop = SUBCRIPTION_BUTTON_MARGIN,
                PaddingBottom = SUBCRIPTION_BUTTON_MARGIN,
                Visibility = Visibility.Invisible
            };
            createSubscribeButton = new ButtonElement(isTorsavio ? ButtonStyle.GradientBackground : ButtonStyle.GradientBackgroundButBlackWeight)
            {
                WidthMode = SizeMode.Percent,
                WidthPercent = 0.65f,
                Text = string.Empty,
                VerticalLayoutGravity = LayoutGravity.Start
            };

            // The flag is read when the button is tapped, so one button raises CreateAccount or
            // Subscribe depending on the current state.
            createSubscribeButton.SetClickAction(() => OnCommand(createAccountButtonVisible
                ? PlayerViewCommand.CreateAccount
                : PlayerViewCommand.Subscribe));

            createSubscribeButtonContainer.AddChild(createSubscribeButton);

            // playerContainerHeight has not been set yet at this point;
            // UpdateCreateSubscribeButtonVisibility at the end of this method assigns the real
            // height.
            playerContainer = new ConstraintContainer
            {
                WidthMode = SizeMode.MatchParent,
                Height = playerContainerHeight
            };

            playerContainer.AddChild(createSubscribeButtonContainer);
            
            // The video area clips its children, so the aspect-fill empty image and the video
            // cannot draw past the 16:9 bounds.
            playerElementContainer = new UIElementAbsoluteContainer
            {
                Width = width,
                Height = playerTotalHeight,
                ClipsToBounds = true
            };

            // Placeholder image filling the video area; EmptyImageVisible shows or hides it.
            emptyPlayerContainer = new ImageElement
            {
                WidthMode = SizeMode.MatchParent,
                HeightMode = SizeMode.MatchParent,
                Image = Image.FromResource(Images.EmptyPlayer),
                ContentMode = ContentMode.AspectFill
            };
            playerElementContainer.AddChild(emptyPlayerContainer);

            // Overlay covering the video area while casting; starts Gone and is shown by the
            // CastingType setter.
            castingContainer = new ConstraintContainer
            {
                WidthMode = SizeMode.MatchParent,
                HeightMode = SizeMode.MatchParent,
                BackgroundColor = playerColors.CastingContainerBackground,
                Visibility = Visibility.Gone
            };

            castingIcon = new ImageElement
            {
                HeightMode = SizeMode.MatchParent,
                WidthMode = SizeMode.MatchParent,
                Padding = 50,
                Opacity = 0.25f
            };
            castingContainer.AddChild(castingIcon);

            playerElementContainer.AddChild(castingContainer);

            videoPlayerElement = new VideoElement
            {
                WidthMode = SizeMode.MatchParent,
                HeightMode = SizeMode.MatchParent,
                HorizontalLayoutGravity = LayoutGravity.Center,
                BackgroundColor = playerColors.VideoPlayerBackground,
                UseDefaultControls = true
            };
            playerElementContainer.AddChild(videoPlayerElement);
            // Children added in this order: placeholder, casting overlay, video, controls.
            // ChangeVideoPlayerParent later appends video, casting and controls again in its own
            // order.
            playerElementContainer.AddChild(PlayerControlView);

            var colors = PlayerSongQueueColors.GetInstance();

            // Header strip of the queue panel holding the now-playing text, the recenter icon and
            // the repeat icon; it is taller on tablets.
            songQueueInfosContainer = new UIElementAbsoluteContainer
            {
                Height = DeviceUtils.IsTablet ? 80 : 70,
                WidthMode = SizeMode.MatchParent,
                BackgroundColor = colors.InfoContainerBackground
            };

            songQueueInfoTextElement = new TextElement
            {
                Font = Fonts.SEMIBOLD.WithSize(SUBCRIPTION_BUTTON_MARGIN),
                TextColor = colors.InfoText,
                TextAlignment = TextAlignment.Left,
                MarginTop = SUBCRIPTION_BUTTON_MARGIN,
                MarginLeft = SUBCRIPTION_BUTTON_MARGIN,
                VerticalLayoutGravity = LayoutGravity.Start,
                HorizontalLayoutGravity = LayoutGravity.Start
            };

            songQueueInfosContainer.AddChild(songQueueInfoTextElement);

            recenterIconElement = new ImageElement
            {
                Image = Image.FromResource(Images.QueuelistTarget),
                PaddingTop = 8,
                PaddingBottom = 8,
                PaddingLeft = 8,
                PaddingRight = 8,
                MarginLeft = 7,
                VerticalLayoutGravity = LayoutGravity.End,
                HorizontalLayoutGravity = LayoutGravity.Start
            };

            recenterIconElement.SetClickAction(() => OnCommand(PlayerViewCommand.Recenter));
            songQueueInfosContainer.AddChild(recenterIconElement);

            var subQueueInfosContainer = new UIElementStackContainer
            {
                HeightMode = SizeMode.Wrap,
                WidthMode = SizeMode.Wrap,
                Orientation = Orientation.Horizontal,
                VerticalLayoutGravity = LayoutGravity.End,
                HorizontalLayoutGravity = LayoutGravity.Center
            };

            repeatIconElement = new ImageElement
            {
                Image = Image.FromResource(Images.QueuelistRepeat),
                PaddingTop = 8,
                PaddingBottom = 8,
                PaddingLeft = 8,
                PaddingRight = 8
            };
            repeatIconElement.SetClickAction(() => OnCommand(PlayerViewCommand.Repeat));

            subQueueInfosContainer.AddChild(repeatIconElement);

            songQueueInfosContainer.AddChild(subQueueInfosContainer);

            playerContainer.AddChild(playerElementContainer);
            // Must run after playerElementContainer is in playerContainer, because it constrains
            // the seek bar to the top of that element.
            AddSeekToNormal();

            SongQueueListElement = new ListElement
            {
                WidthMode = SizeMode.MatchParent,
                BackgroundColor = colors.ListBackground,
                AddSeparator = true,
                SeparatorColor = colors.ListSeparator,
                BounceVertical = false
            };


            songQueueControlsContainer = new UIElementAbsoluteContainer
            {
                Height = Values.StyleGetters.Component.GenericButtonStyle.GetInstance().Height,
                WidthMode = SizeMode.MatchParent,
                BackgroundColor = colors.ControlsContainerBackground
            };
            var clearQueueButton = CreateSongQueueControlButton(Strings.Clear, LayoutGravity.Center);
            clearQueueButton.SetClickAction(() => OnCommand(PlayerViewCommand.ClearQueue));

            songQueueControlsContainer.AddChild(clearQueueButton);

            songQueueContainer = new ConstraintContainer
            {
                Width = sidePanelWidth,
                HeightMode = SizeMode.MatchParent,
                HorizontalLayoutGravity = LayoutGravity.End,
                BackgroundColor = colors.ContainerBackground
            };
            songQueueContainer.AddChild(songQueueInfosContainer);
            songQueueContainer.AddChild(SongQueueListElement);
            songQueueContainer.AddChild(songQueueControlsContainer);
            
            // On phones the queue is placed under the player at full player width, the same
            // arrangement Rotate uses for landscape.
            if (!DeviceUtils.IsTablet)
            {
                songQueueContainer.VerticalLayoutGravity = LayoutGravity.End;
                songQueueContainer.HorizontalLayoutGravity = LayoutGravity.Start;

                songQueueContainer.Width = width;
                songQueueContainer.HeightMode = SizeMode.MatchParent;
                songQueueContainer.MarginTop = playerTotalHeight;
            }

            // HasSongInfoPanel is read only here to create the panel, so it must be set before
            // CreateUIElements runs; otherwise playerInfo stays null.
            if (HasSongInfoPanel)
            {
                playerInfo = new PlayerInfoView()
                {
                    Width = width,
                    VerticalLayoutGravity = LayoutGravity.End,
                    HorizontalLayoutGravity = LayoutGravity.Start,
                    HeightMode = SizeMode.MatchParent,
                    MarginTop = playerTotalHeight
                };

                View.AddChild(playerInfo);
            }

            // The player container is added last, after the queue and info panels that sit below
            // it through their top margins.
            View.AddChild(songQueueContainer);
            View.AddChild(playerContainer);

            fullScreenContainer = new UIElementAbsoluteContainer
            {
                HeightMode = SizeMode.MatchParent,
                WidthMode = SizeMode.MatchParent
            };

            CreateLayout();

            // Pins the info strip to the top of the queue panel and the controls strip to its
            // bottom, and stretches the list between them.
            var constraintSet = new SCConstraintSet();
            constraintSet.Clone(songQueueContainer);
            constraintSet.ConstrainHeight(SongQueueListElement, -1);
            constraintSet.Connect(songQueueInfosContainer, ConstraintSide.Top, null, ConstraintSide.Top);
            constraintSet.Connect(songQueueControlsContainer, ConstraintSide.Bottom, null, ConstraintSide.Bottom);
            constraintSet.Connect(SongQueueListElement, ConstraintSide.Top, songQueueInfosContainer, ConstraintSide.Bottom);
            constraintSet.Connect(SongQueueListElement, ConstraintSide.Bottom, songQueueControlsContainer, ConstraintSide.Top);
            constraintSet.ApplyTo(songQueueContainer);
            // Sets the real banner visibility and container heights, and builds the first player
            // constraints, now that every element exists.
            UpdateCreateSubscribeButtonVisibility();
        }

        protected override void Dispose(bool disposing)
        {
            // Replaces the handler with a no-op, so click actions still attached to elements no
            // longer reach earlier subscribers.
            OnCommand = a => { };
            base.Dispose(disposing);
        }

        private void AddSeekToFullScreen()
        {
            // The seek bar is moved out of playerContainer into the full-screen seek container and
            // aligned to its bottom edge.
            playerContainer.RemoveChild(PlayerControlView.Seek);
            PlayerControlView.SeekContainerFullScreen.AddChild(PlayerControlView.Seek);
            PlayerControlView.Seek.VerticalLayoutGravity = LayoutGravity.End;
            PlayerControlView.SeekContainerFullScreen.Visibility = Visibility.Visible;
        }

        private void AddSeekToNormal()
        {
            // Reverses AddSeekToFullScreen and is also used for the first placement during
            // creation, when the seek bar has no parent yet.
            PlayerControlView.SeekContainerFullScreen.RemoveChild(PlayerControlView.Seek);
            playerContainer.AddChild(PlayerControlView.Seek);
            PlayerControlView.Seek.VerticalLayoutGravity = LayoutGravity.None;

            var cs = new SCConstraintSet();
            cs.Clone(playerContainer);
            // The seek bar's top is set playerTotalHeight - 20 below the video top, so it overlaps
            // the bottom 20 units of the video; for example, 450 gives 430.
            cs.Connect(PlayerControlView.Seek, ConstraintSide.Top, playerElementContainer, ConstraintSide.Top, playerTotalHeight - 20);
            cs.ApplyTo(playerContainer);

            PlayerControlView.SeekContainerFullScreen.Visibility = Visibility.Gone;
        }

        private void CalculatePlayerDimensions(out int width, out int height, out int sidePanelWidth)
        {
            // On tablets Dimensions.TAB_HEIGHT is subtracted from the screen width; on phones
            // nothing is subtracted.
            int statusBarHeight = DeviceUtils.IsTablet ? Dimensions.TAB_HEIGHT : 0;
            var deviceConfig = rotationService.DeviceConfig;

            width = deviceConfig.ScreenWidth;
            var tempWidth = width - statusBarHeight;

            sidePanelWidth = SIDE_PANEL_WIDTH;
            // Only tablets in portrait reserve a side panel. For example, width 1200 gives 1200 *
            // 0.33 = 396 > 375, so the panel is 396 wide and is removed from the player width.
            if (DeviceUtils.IsTablet && rotationService.DeviceConfig.Orientation == DeviceOrientation.Portrait)
            {
                if (width * SIDE_PANEL_DESIRABLE_PROPORTION > SIDE_PANEL_WIDTH)
                {
                    sidePanelWidth = (int)(width * SIDE_PANEL_DESIRABLE_PROPORTION);
                }

                tempWidth -= sidePanelWidth;
            }
            width = tempWidth;

            // Height keeps a 16:9 ratio of the final width, rounded; for example, width 800 gives
            // 450.
            height = (int)Math.Round((width * 9f) / 16f);
        }

        private void ChangeVideoPlayerParent(bool toFull)
        {
            // Each element is removed from whatever parent it has before being added, so repeated
            // toggles never leave it in two containers.
            var parent = toFull ? fullScreenContainer : playerElementContainer;
            videoPlayerElement.Parent?.RemoveChild(videoPlayerElement);
            parent.AddChild(videoPlayerElement);
            
            castingContainer.Parent?.RemoveChild(castingContainer);
            parent.AddChild(castingContainer);

            // PlayerControlView is appended last, so it ends up after the video and casting
            // overlay in the new parent.
            PlayerControlView.Parent?.RemoveChild(PlayerControlView);
            parent.AddChild(PlayerControlView);
        }

        private IButtonElement CreateSongQueueControlButton(string buttonText, LayoutGravity horizontalGravity)
        {
            var colors = PlayerSongQueueColors.GetInstance();

            // Queue control buttons fill their strip and change background and text colour between
            // the normal and pressed states.
            var button = new ButtonElement
            {
                HeightMode = SizeMode.MatchParent,
                WidthMode = SizeMode.MatchParent,
                PaddingLeft = 30,
                PaddingRight = 30,
                BorderWidth = 0,
                Font = Fonts.SEMIBOLD.WithSize(SUBCRIPTION_BUTTON_MARGIN),
                BorderColor = colors.ButtonBorder,
                Text = buttonText
            };

            button.SetBackgroundColorForState(colors.ButtonBackgroundNormal, ControlElementState.Normal);
            button.SetBackgroundColorForState(colors.ButtonBackgroundPressed, ControlElementState.Pressed);
            button.SetTextColorForState(colors.ButtonTextNormal, ControlElementState.Normal);
            button.SetTextColorForState(colors.ButtonTextPressed, ControlElementState.Pressed);

            return button;
        }

        private void ResetPlayerConstraints()
        {
            var cs = new SCConstraintSet();
            cs.Clone(playerContainer);
            // Clears the old top connections first so the new ones replace them instead of adding
            // to them.
            cs.Clear(PlayerControlView.Seek, ConstraintSide.Top);
            cs.Clear(createSubscribeButtonContainer, ConstraintSide.Top);
            cs.Clear(playerElementContainer, ConstraintSide.Top);

            cs.Connect(PlayerControlView.Seek, ConstraintSide.Top, playerElementContainer, ConstraintSide.Top, playerTotalHeight - 20);

            // Reads the visibility set by UpdateCreateSubscribeButtonVisibility, so that method
            // must set it before calling here. A visible banner is pinned to the top with the
            // video below it; otherwise the video is pinned to the top.
            if (createSubscribeButtonContainer.Visibility == Visibility.Visible)
            {
                cs.Connect(createSubscribeButtonContainer, ConstraintSide.Top, null, ConstraintSide.Top);
                cs.Connect(playerElementContainer, ConstraintSide.Top, createSubscribeButtonContainer, ConstraintSide.Bottom);
            }
            else
            {
                cs.Connect(playerElementContainer, ConstraintSide.Top, null, ConstraintSide.Top);
            }

            cs.ApplyTo(playerContainer);

        }

        private void UpdateCreateSubscribeButtonVisibility()
        {
            // Either state shows the banner at wrap height; for example, with a 74 high banner and
            // a 450 high video the container becomes 544, and without the banner 470.
            if (CreateAccountButtonVisible || SubscribeButtonVisible)
            {
                createSubscribeButtonContainer.Visibility = Visibility.Visible;
                createSubscribeButtonContainer.HeightMode = SizeMode.Wrap;
                playerContainerHeight = createSubscribeButtonElementTotalHeight + playerTotalHeight + 20;
            }
            else
            {
                // When hidden, the banner is made invisible and collapsed to height 0, so it takes
                // no space in playerContainer.
                createSubscribeButtonContainer.Visibility = Visibility.Invisible;
                createSubscribeButtonContainer.Height = 0;
                playerContainerHeight = playerTotalHeight + 20;
            }

            // The info panel starts just below the player container, so it moves whenever the
            // banner changes the height.
            if (playerInfo != null)
            {
                playerInfo.MarginTop = playerContainerHeight;
            }

            playerContainer.Height = playerContainerHeight;

            // Only in landscape is the queue stacked under the player; in portrait it keeps its
            // own top margin.
            if (rotationService.DeviceConfig.Orientation == DeviceOrientation.Landscape)
            {
                songQueueContainer.MarginTop = playerContainerHeight;
            }

            // The constraints are rebuilt last, after visibility and heights are set, because they
            // depend on the banner's visibility.
            ResetPlayerConstraints();
        }
    }
}

/*
 * Builds and lays out a player screen: a 16:9 video area with an empty-image placeholder, a
 * casting overlay, playback controls and a seek bar, an optional create-account or subscribe
 * button above the video, a song queue panel, and an optional song info panel. CreateUIElements
 * builds the element tree once and sizes it with CalculatePlayerDimensions. Rotate recomputes the
 * same sizes and places the queue below the player in portrait, or as a right side panel in
 * landscape when the info panel exists. The shared height fields feed
 * UpdateCreateSubscribeButtonVisibility and ResetPlayerConstraints, which rebuild the player
 * container's constraints whenever sizes, button visibility or full-screen state change. Taps are
 * raised as PlayerViewCommand values through OnCommand, and most setters dereference elements that
 * only exist after CreateUIElements has run.
 */
using System;
using System.Collections.Generic;
using Cyrodor.Chromecast.Core.API.Context;
using SyviRen.UI.Core.API.Controller;
using SyviRen.UI.Core.API.Model.PlayerModel;
using SyviRen.UI.Core.API.Values;
using SyviRen.UI.Core.API.Values.ColorGetters.Player;
using SyviRen.UI.Core.API.Values.StyleGetters.Component;
using Cyrodor.Video.Core;
using Communication.Galaxie.Model;
using Cyrodor.UI.Core.API;
using Cyrodor.UI.Core.API.Component;
using Cyrodor.UI.Core.API.Extension;
using Cyrodor.UI.Core.API.Property.Interface;
using Cyrodor.UI.Core.API.Service;
using Cyrodor.UI.Core.API.UIElement;
using Cyrodor.UI.Core.API.UIElement.Container;
using Cyrodor.UI.Core.API.Utils;
using Cyrodor.UI.Core.API.View;
using TextAlignment = Cyrodor.UI.Core.API.Style.Interface.TextAlignment;
using SyviRen.UI.Core.Resources;
using Communication.Galaxie;

namespace SyviRen.UI.Core.API.View
{
	public class PlayerView : BaseView, IPlayerView
	{
		/// <summary>
		/// Share of the screen width given to the queue side panel on a landscape tablet, used only
		/// when it yields more than the 375 fallback.
		/// </summary>
		private const double SIDE_PANEL_DESIRABLE_PROPORTION = 0.33;

		private const Int32 SIDE_PANEL_WIDTH = 375;
		private const Int32 SUBCRIPTION_BUTTON_MARGIN = 15;

		private readonly IChromecastContext chromecastContext;
		private readonly IRotationService rotationService;

		private ConstraintContainer castingContainer;
		private ITextElement castingTextElement;
		private Boolean createAccountButtonVisible;
		private IButtonElement createSubscribeButton;
		private IUIElementContainer createSubscribeButtonContainer;
		/// <summary>
		/// Button height plus 30, which matches the button container's top and bottom padding of 15
		/// each; it is added to the player container's height only while either button is shown.
		/// </summary>
		private Int32 createSubscribeButtonElementTotalHeight;
		private IImageElement emptyPlayerContainer;
		private Boolean fullScreen;
		private IUIElementContainer fullScreenContainer;
		private ConstraintContainer playerContainer;
		/// <summary>
		/// Video height, plus the button's total height when either button is visible, plus 20 of
		/// extra room below the video.
		/// </summary>
		private Int32 playerContainerHeight;
		private IUIElementContainer playerElementContainer;
		private IPlayerInfoContainer playerInfo;
		/// <summary>
		/// Height of the video area from CalculatePlayerDimensions; it is also the seek bar's
		/// offset base (seek top = this - 20).
		/// </summary>
		private Int32 playerTotalHeight;
		private IImageElement recenterIconElement;
		private IImageElement repeatIconElement;
		private ConstraintContainer songQueueContainer;
		private IUIElementContainer songQueueControlsContainer;
		private IUIElementContainer songQueueInfosContainer;
		private ITextElement songQueueInfoTextElement;
		private Boolean subscribeButtonVisible;
		private VideoElement videoPlayerElement;

		public PlayerView(IRotationService rotationService, IChromecastContext chromecastContext)
		{
			// Both services are required: the rotation service supplies the screen size and
			// orientation for every layout pass.
			this.rotationService = rotationService ?? throw new ArgumentNullException(nameof(rotationService));
			this.chromecastContext = chromecastContext ?? throw new ArgumentNullException(nameof(chromecastContext));
		}

		#region Properties

		public Boolean CastingVisible { set => this.castingContainer.Visibility = value ? Visibility.Visible : Visibility.Gone; }

		public Boolean CreateAccountButtonVisible
		{
			get => this.createAccountButtonVisible;
			set
			{
				// Only a real change reruns the layout, so setting the same value repeatedly is
				// cheap.
				if (value != this.createAccountButtonVisible)
				{
					this.createAccountButtonVisible = value;
					if (this.createAccountButtonVisible)
					{
						// Writes the field directly so the two buttons stay mutually exclusive
						// without re-entering the other setter; the shared button then shows the
						// create-account text, uppercased except for the brand checked here.
						this.subscribeButtonVisible = false;
						this.createSubscribeButton.Text = AppType.Brand == AppBrand.Sightsing ? Strings.CreateAccountButtonText : Strings.CreateAccountButtonText.ToUpper();
					}
					this.UpdateCreateSubscribeButtonVisibility();
				}
			}
		}

		public Boolean EmptyImageVisible { set => this.emptyPlayerContainer.Visibility = value ? Visibility.Visible : Visibility.Gone; }

		public Boolean FullScreen
		{
			get => this.fullScreen;
			set
			{
				if (this.fullScreen != value)
				{
					this.fullScreen = value;

					// Video, casting overlay and controls are moved before the controls are
					// relaid, so UpdateLayout acts on them in their new parent.
					this.ChangeVideoPlayerParent(this.fullScreen);

					this.PlayerControlView.FullScreen.Visibility = value ? Visibility.Invisible : Visibility.Visible;
					this.PlayerControlView.NormalScreen.Visibility = value ? Visibility.Visible : Visibility.Invisible;
					this.PlayerControlView.UpdateLayout(this.fullScreen);

					if (this.fullScreen)
					{
						// Entering full screen moves the seek bar into the controls' full-screen
						// seek container; leaving moves it back and then rebuilds the whole player
						// stack, because AddSeekToNormal only reconnects the seek bar's top.
						this.AddSeekToFullScreen();
					}
					else
					{
						this.AddSeekToNormal();
						this.ResetPlayerConstraints();
					}
				}
			}
		}

		public Boolean HasSongInfoPanel { get; set; }

		public PlayerControlView PlayerControlView { get; private set; }

		public Boolean PlayerControlVisible
		{
			// The seek bar lives in the player container (or the full-screen seek container), not
			// inside the controls view, so it has to be hidden separately.
			set
			{
				this.PlayerControlView.Visibility = value ? Visibility.Visible : Visibility.Gone;
				this.PlayerControlView.Seek.Visibility = value ? Visibility.Visible : Visibility.Gone;
			}
		}

		public Boolean PlayerInfoVisible
		{
			set
			{
				// The info panel exists only when HasSongInfoPanel was true during
				// CreateUIElements, so a missing panel is skipped here.
				if (this.playerInfo != null)
				{
					this.playerInfo.Visibility = value ? Visibility.Visible : Visibility.Gone;
				}
			}
		}

		public Boolean QueueControlVisible { set => this.songQueueControlsContainer.Visibility = value ? Visibility.Visible : Visibility.Gone; }

		public Boolean RecenterVisible { set => this.recenterIconElement.Visibility = value ? Visibility.Visible : Visibility.Gone; }

		public Boolean ShuffleIconEnable { set => _ = value; }

		/// <summary>
		/// Holds the queue rows; CreateUIElements pins it between the info header and the
		/// clear-queue footer.
		/// </summary>
		public IListElement SongQueueListElement { get; private set; }

		public Boolean SubscribeButtonVisible
		{
			get => this.subscribeButtonVisible;
			set
			{
				if (value != this.subscribeButtonVisible)
				{
					this.subscribeButtonVisible = value;
					if (this.subscribeButtonVisible)
					{
						// Mirror of CreateAccountButtonVisible: showing Subscribe clears the
						// create-account flag and reuses the same button with the subscribe text.
						this.createAccountButtonVisible = false;
						this.createSubscribeButton.Text = AppType.Brand == AppBrand.Sightsing ? Strings.SubscribeNowButtonText : Strings.SubscribeNowButtonText.ToUpper();
					}
					this.UpdateCreateSubscribeButtonVisibility();
				}
			}
		}

		public Boolean VideoPlayerVisible { set => this.videoPlayerElement.Visibility = value ? Visibility.Visible : Visibility.Gone; }

		#endregion Properties

		#region Delegates

		/// <summary>
		/// Starts as an empty handler so the view can raise commands without a null check, even
		/// when no subscriber is attached.
		/// </summary>
		public event Action<PlayerViewCommand> OnCommand = a => { };

		#endregion Delegates

		#region Methods

		/// <summary>
		/// The full-screen container has no parent until this call, so full-screen content only
		/// appears after it has been attached to a window.
		/// </summary>
		public void AttachFullScreen(IUIForegroundWindow iUIForegroundWindow)
		{
			iUIForegroundWindow.AddChild(this.fullScreenContainer);
		}

		public void ChangeSongQueueListRepeatState(SongQueueRepeatType type)
		{
			switch (type)
			{
				// No repeat keeps the regular icon but dims it to half opacity; repeat-all shows
				// it at full opacity; repeat-one switches to the single-song icon.
				case SongQueueRepeatType.None:
					this.repeatIconElement.Image = Image.FromResource(Images.QueuelistRepeat);
					this.repeatIconElement.Opacity = 0.5f;
					break;
				case SongQueueRepeatType.RepeatAll:
					this.repeatIconElement.Image = Image.FromResource(Images.QueuelistRepeat);
					this.repeatIconElement.Opacity = 1f;
					break;
				case SongQueueRepeatType.RepeatOneSong:
					this.repeatIconElement.Image = Image.FromResource(Images.QueuelistRepeat1);
					this.repeatIconElement.Opacity = 1f;
					break;
				default:
					// Any enum value without a case here fails loudly rather than leaving the icon
					// in its previous state.
					throw new NotImplementedException(@"PlayerController.OnSongQueueRepeatStateChanged hasn't been implemented for " + type);
			}
		}

		public void DetachFullScreen(IUIForegroundWindow iUIForegroundWindow)
		{
			iUIForegroundWindow.RemoveChild(this.fullScreenContainer);
		}

		/// <summary>
		/// Reads size and orientation from the rotation service rather than from deviceConfig.
		/// Example with a 219-high video and a visible button of total height 80: heightOffset =
		/// 299 and the container height = 319.
		/// </summary>
		public void Rotate(DeviceConfig deviceConfig)
		{
			this.CalculatePlayerDimensions(out var desiredPlayerWidth, out var desiredPlayerHeight, out var desiredSidePanelWidth);

			this.playerTotalHeight = desiredPlayerHeight;

			var heightOffset = this.playerTotalHeight + (this.CreateAccountButtonVisible || this.SubscribeButtonVisible ? this.createSubscribeButtonElementTotalHeight : 0);
			this.playerContainerHeight = heightOffset + 20;

			this.playerElementContainer.Width = desiredPlayerWidth;
			this.playerElementContainer.Height = this.playerTotalHeight;

			this.playerContainer.Width = desiredPlayerWidth;
			this.playerContainer.Height = this.playerContainerHeight;

			if (this.rotationService.DeviceConfig.Orientation == DeviceOrientation.Portrait)
			{
				this.songQueueContainer.VerticalLayoutGravity = LayoutGravity.Bottom; this.songQueueContainer.HorizontalLayoutGravity = LayoutGravity.Left;
				this.songQueueContainer.Width = desiredPlayerWidth;
				this.songQueueContainer.HeightMode = SizeMode.Fill;
				// In portrait the queue starts right below the video plus the button
				// (heightOffset, without the extra 20), and the info panel is hidden instead of
				// being removed.
				this.songQueueContainer.MarginTop = heightOffset;
				if (this.HasSongInfoPanel)
				{
					this.playerInfo.Visibility = Visibility.Invisible;
				}
			}
			else
			{
				// In landscape without an info panel, the queue container keeps its earlier size
				// and placement.
				if (this.HasSongInfoPanel)
				{
					this.songQueueContainer.Width = desiredSidePanelWidth;
					this.songQueueContainer.HeightMode = SizeMode.Fill;
					this.songQueueContainer.HorizontalLayoutGravity = LayoutGravity.Right;
					this.songQueueContainer.MarginTop = 0;
					this.playerInfo.MarginTop = heightOffset;
					this.playerInfo.Width = desiredPlayerWidth;
					this.playerInfo.Visibility = Visibility.Visible;
				}
			}

			// In full screen the player stack is not rebuilt here; leaving full screen triggers
			// the rebuild.
			if (!this.fullScreen)
			{
				this.ResetPlayerConstraints();
			}
		}

		public void SetCastingText(String text)
		{
			this.castingTextElement.Text = text;
		}

		public void SetQueueInfoText(String queueInfo)
		{
			var playerSongQueueColors = PlayerSongQueueColors.GetInstance();
			// Keeps the element's own font and changes only the color for the highlighted part.
			var attr = new TextAttributes
			{
				Font = this.songQueueInfoTextElement.Font,
				TextColor = playerSongQueueColors.InfoTextAttributed
			};
			// Shows the localized "now playing" label uppercased, followed by queueInfo, and
			// passes queueInfo as the substring that receives the highlight attributes.
			this.songQueueInfoTextElement.AttributedText = this.songQueueInfoTextElement.MakeAttributedText(Strings.NowPlaying.ToUpper() + @" " + queueInfo, new[] { queueInfo }, attr);
		}

		public void SetVideoPlayer(IVideoPlayer player)
		{
			this.videoPlayerElement.SetPlayer(player);
		}

		public void UpdateSongInfo(KaraokeSong song, KaraokePlayInfo playInfo)
		{
			// Does nothing without an info panel. A null song keeps the previous title, artist and
			// poster but hides the footer.
			if (this.HasSongInfoPanel)
			{
				if (song != null)
				{
					this.playerInfo.Title.Text = song.Name;
					this.playerInfo.Author.Text = song.ArtistDisplay;
					// An empty or missing cover URL clears the poster instead of loading a URL.
					this.playerInfo.Poster.Image = !String.IsNullOrEmpty(song.CoverMedium) ? Image.FromUrl(song.CoverMedium) : null;
				}

				// The footer with key, genre, duration and year is shown only when the play info
				// belongs to this same song, so stale play info never mixes with a new song.
				if (playInfo != null && song != null && playInfo.SongId == song.ID)
				{
					this.playerInfo.FooterElement.Visibility = Visibility.Visible;
					this.playerInfo.Key.Text = song.Key;
					this.playerInfo.Genre.Text = song.Genre;
					this.playerInfo.Duration.Text = StringUtils.FormatSecondsToTimeFormat(playInfo.DurationInSec);
					this.playerInfo.Year.Text = song.Year;
				}
				else
				{
					this.playerInfo.FooterElement.Visibility = Visibility.Gone;
				}
			}
		}

		protected void CreateLayout()
		{
			View.BackgroundColor = PlayerColors.GetInstance().Background;
		}

		protected override void CreateUIElements()
		{
			var isSight = AppType.Brand == AppBrand.Sightsing;
			var playerColors = PlayerColors.GetInstance();

			//values
			this.PlayerControlView = new PlayerControlView(this.chromecastContext);

			// Sizes are computed before any element is built, because the containers below use
			// them as their initial width and height.
			this.CalculatePlayerDimensions(out var desiredPlayerWidth, out var desiredPlayerHeight, out var desiredSidePanelWidth);

			this.playerTotalHeight = desiredPlayerHeight;

			// The 30 covers the two 15-unit paddings (SUBCRIPTION_BUTTON_MARGIN) of the container
			// that wraps the button.
			this.createSubscribeButtonElementTotalHeight = GenericButtonStyle.GetInstance().Height + 30;

			// The button container starts with zero height and invisible;
			// UpdateCreateSubscribeButtonVisibility at the end of this method decides its real
			// state.
			this.createSubscribeButtonContainer = new UIElementAbsoluteContainer
			{
				Height = 0,
				WidthMode = SizeMode.Fill,
				BackgroundColor = playerColors.SubscribeContainerBackground,
				PaddingTop = SUBCRIPTION_BUTTON_MARGIN,
				PaddingBottom = SUBCRIPTION_BUTTON_MARGIN,
				Visibility = Visibility.Invisible,
			};

			this.createSubscribeButton = new ButtonElement(isSight ? ButtonStyle.GradientBackground : ButtonStyle.GradientBackgroundButBlackWeight)
			{
				WidthMode = SizeMode.Percent,
				WidthPercent = .65f,
				Text = "",
				VerticalLayoutGravity = LayoutGravity.Top,
			};
			// One button serves both roles: the create-account flag at tap time decides between
			// Register and Subscribe.
			this.createSubscribeButton.SetClickAction(() => this.OnCommand(this.createAccountButtonVisible ? PlayerViewCommand.Register : PlayerViewCommand.Subscribe));

			this.createSubscribeButtonContainer.AddChild(this.createSubscribeButton);

			// player
			this.playerContainer = new ConstraintContainer
			{
				WidthMode = SizeMode.Fill,
				Height = this.playerContainerHeight
			};
			this.playerContainer.AddChild(this.createSubscribeButtonContainer);

			this.playerElementContainer = new UIElementAbsoluteContainer
			{
				Width = desiredPlayerWidth,
				Height = this.playerTotalHeight,
				ClipsToBounds = true
			};

			this.emptyPlayerContainer = new ImageElement
			{
				WidthMode = SizeMode.Fill,
				HeightMode = SizeMode.Fill,
				Image = Image.FromResource(Images.EmptyPlayer),
				ContentMode = ContentMode.ScaleAspectFill
			};
			this.playerElementContainer.AddChild(this.emptyPlayerContainer);

			this.castingContainer = new ConstraintContainer
			{
				WidthMode = SizeMode.Fill,
				HeightMode = SizeMode.Fill,
				BackgroundColor = playerColors.CastingContainerBackground
			};

			this.castingTextElement = new TextElement
			{
				HeightMode = SizeMode.Content,
				WidthMode = SizeMode.Content,
				Font = Fonts.SEMIBOLD.WithSize(48),
				TextColor = playerColors.CastingText,
				Text = Strings.Casting
			};
			this.castingContainer.AddChild(this.castingTextElement);

			// Centers the casting text inside the overlay, which fills the video area.
			var castingSet = new SCConstraintSet();
			castingSet.Clone(this.castingContainer);
			castingSet.CenterHorizontally(this.castingTextElement, this.castingContainer);
			castingSet.CenterVertically(this.castingTextElement, this.castingContainer);
			castingSet.ApplyTo(this.castingContainer);

			this.playerElementContainer.AddChild(this.castingContainer);

			this.videoPlayerElement = new VideoElement
			{
				WidthMode = SizeMode.Fill,
				HeightMode = SizeMode.Fill,
				HorizontalLayoutGravity = LayoutGravity.Center,
				BackgroundColor = playerColors.VideoPlayerBackground,
				UseDefaultControls = false
			};
			this.playerElementContainer.AddChild(this.videoPlayerElement);
			// Order of children in the video area: placeholder image, casting overlay, video, then
			// controls.
			this.playerElementContainer.AddChild(this.PlayerControlView);

			// Rolling List
			var songQueueColors = PlayerSongQueueColors.GetInstance();

			this.songQueueInfosContainer = new UIElementAbsoluteContainer
			{
				Height = DeviceUtils.IsTablet ? 80 : 70,
				WidthMode = SizeMode.Fill,
				BackgroundColor = songQueueColors.InfoContainerBackground
			};

			this.songQueueInfoTextElement = new TextElement
			{
				Font = Fonts.SEMIBOLD.WithSize(15),
				TextColor = songQueueColors.InfoText,
				TextAlignment = TextAlignment.Left,
				MarginTop = 15,
				MarginLeft = 15,
				VerticalLayoutGravity = LayoutGravity.Top,
				HorizontalLayoutGravity = LayoutGravity.Left,
			};
			this.songQueueInfosContainer.AddChild(this.songQueueInfoTextElement);

			this.recenterIconElement = new ImageElement
			{
				Image = Image.FromResource(Images.QueuelistTarget),
				PaddingTop = 8,
				PaddingBottom = 8,
				PaddingLeft = 8,
				PaddingRight = 8,
				MarginLeft = 7,
				VerticalLayoutGravity = LayoutGravity.Bottom,
				HorizontalLayoutGravity = LayoutGravity.Left,
			};
			this.recenterIconElement.SetClickAction(() => this.OnCommand(PlayerViewCommand.Recenter));

			this.songQueueInfosContainer.AddChild(this.recenterIconElement);

			var repeatIconContainer = new UIElementStackContainer
			{
				HeightMode = SizeMode.Content,
				WidthMode = SizeMode.Content,
				Orientation = Orientation.Horizontal,
				VerticalLayoutGravity = LayoutGravity.Bottom,
				HorizontalLayoutGravity = LayoutGravity.Center
			};

			this.repeatIconElement = new ImageElement { Image = Image.FromResource(Images.QueuelistRepeat), PaddingTop = 8, PaddingBottom = 8, PaddingLeft = 8, PaddingRight = 8 };
			this.repeatIconElement.SetClickAction(() => this.OnCommand(PlayerViewCommand.Repeat));
			repeatIconContainer.AddChild(this.repeatIconElement);
			this.songQueueInfosContainer.AddChild(repeatIconContainer);

			this.playerContainer.AddChild(this.playerElementContainer);
			// The seek bar is hung off the video container's top at playerTotalHeight - 20, so the
			// video container must already be in the player container.
			this.AddSeekToNormal();

			this.SongQueueListElement = new ListElement
			{
				WidthMode = SizeMode.Fill,
				BackgroundColor = songQueueColors.ListBackground,
				AddSeparator = true,
				SeparatorColor = songQueueColors.ListSeparator,
				BounceVertical = false
			};

			this.songQueueControlsContainer = new UIElementAbsoluteContainer
			{
				Height = GenericButtonStyle.GetInstance().Height,
				WidthMode = SizeMode.Fill,
				BackgroundColor = songQueueColors.ControlsContainerBackground
			};
			var clearQueueButton = this.CreateSongQueueControlButton(Strings.Clear, LayoutGravity.Center);
			clearQueueButton.SetClickAction(() => this.OnCommand(PlayerViewCommand.ClearQueue));
			this.songQueueControlsContainer.AddChild(clearQueueButton);

			this.songQueueContainer = new ConstraintContainer
			{
				Width = desiredSidePanelWidth,
				HeightMode = SizeMode.Fill,
				HorizontalLayoutGravity = LayoutGravity.Right,
				BackgroundColor = songQueueColors.ContainerBackground
			};

			this.songQueueContainer.AddChild(this.songQueueInfosContainer);
			this.songQueueContainer.AddChild(this.SongQueueListElement);
			this.songQueueContainer.AddChild(this.songQueueControlsContainer);

			// Phones always start with the queue below the video at the video's height; tablets
			// start with the queue as a right side panel sized by desiredSidePanelWidth.
			if (!DeviceUtils.IsTablet)
			{
				this.songQueueContainer.VerticalLayoutGravity = LayoutGravity.Bottom; this.songQueueContainer.HorizontalLayoutGravity = LayoutGravity.Left;
				this.songQueueContainer.Width = desiredPlayerWidth;
				this.songQueueContainer.HeightMode = SizeMode.Fill;
				this.songQueueContainer.MarginTop = this.playerTotalHeight;
			}

			// HasSongInfoPanel must be set before this method runs; the info panel is only ever
			// created here.
			if (this.HasSongInfoPanel)
			{
				this.playerInfo = new PlayerInfoView
				{
					Width = desiredPlayerWidth,
					VerticalLayoutGravity = LayoutGravity.Bottom,
					HorizontalLayoutGravity = LayoutGravity.Left,
					HeightMode = SizeMode.Fill,
					MarginTop = this.playerTotalHeight
				};
				View.AddChild(this.playerInfo);
			}

			// Queue and info panel are added before the player container.
			View.AddChild(this.songQueueContainer);
			View.AddChild(this.playerContainer);

			this.fullScreenContainer = new UIElementAbsoluteContainer
			{
				HeightMode = SizeMode.Fill,
				WidthMode = SizeMode.Fill
			};

			//Layouting
			this.CreateLayout();

			// Pins the info header to the top and the controls to the bottom of the queue
			// container, and stretches the list between them.
			var rollingSet = new SCConstraintSet();
			rollingSet.Clone(this.songQueueContainer);
			rollingSet.ConstrainHeight(this.SongQueueListElement, -1);
			rollingSet.Connect(this.songQueueInfosContainer, ConstraintSide.Top, null, ConstraintSide.Top);
			rollingSet.Connect(this.songQueueControlsContainer, ConstraintSide.Bottom, null, ConstraintSide.Bottom);
			rollingSet.Connect(this.SongQueueListElement, ConstraintSide.Top, this.songQueueInfosContainer, ConstraintSide.Bottom);
			rollingSet.Connect(this.SongQueueListElement, ConstraintSide.Bottom, this.songQueueControlsContainer, ConstraintSide.Top);
			rollingSet.ApplyTo(this.songQueueContainer);

			// Runs last because it needs every container built; it sets the player container
			// height, the margins that depend on it, and the first full set of player constraints.
			this.UpdateCreateSubscribeButtonVisibility();
		}

		protected override void Dispose(Boolean disposing)
		{
			// Drops all subscribers by swapping in an empty handler, so a late tap after disposal
			// reaches no one and invoking the event cannot hit null.
			this.OnCommand = a => { };
			base.Dispose(disposing);
		}

		/// <summary>
		/// Detaches the seek bar from the normal player container and pins it to the bottom of the
		/// controls' full-screen seek container, which becomes visible.
		/// </summary>
		private void AddSeekToFullScreen()
		{
			this.playerContainer.RemoveChild(this.PlayerControlView.Seek);
			this.PlayerControlView.SeekContainerFullScreen.AddChild(this.PlayerControlView.Seek);

			this.PlayerControlView.Seek.VerticalLayoutGravity = LayoutGravity.Bottom;
			this.PlayerControlView.SeekContainerFullScreen.Visibility = Visibility.Visible;
		}

		private void AddSeekToNormal()
		{
			this.PlayerControlView.SeekContainerFullScreen.RemoveChild(this.PlayerControlView.Seek);
			this.playerContainer.AddChild(this.PlayerControlView.Seek);

			this.PlayerControlView.Seek.VerticalLayoutGravity = LayoutGravity.Fill;

			var set = new SCConstraintSet();
			set.Clone(this.playerContainer);
			// Places the seek bar's top 20 above the bottom edge of the video area.
			set.Connect(this.PlayerControlView.Seek, ConstraintSide.Top, this.playerElementContainer, ConstraintSide.Top, this.playerTotalHeight - 20);
			set.ApplyTo(this.playerContainer);

			this.PlayerControlView.SeekContainerFullScreen.Visibility = Visibility.Gone;
		}

		/// <summary>
		/// On tablets the width is reduced by Dimensions.TAB_HEIGHT in both orientations. Example
		/// on a phone 390 wide: width 390, height = round(390 * 9 / 16) = round(219.375) = 219.
		/// </summary>
		private void CalculatePlayerDimensions(out Int32 width, out Int32 height, out Int32 sidePanelWidth)
		{
			var toolbarAdjustment = DeviceUtils.IsTablet ? Dimensions.TAB_HEIGHT : 0;
			var deviceConfig = this.rotationService.DeviceConfig;
			width = deviceConfig.ScreenWidth;
			var defaultWidth = width - toolbarAdjustment;
			sidePanelWidth = SIDE_PANEL_WIDTH;
			if (DeviceUtils.IsTablet && this.rotationService.DeviceConfig.Orientation == DeviceOrientation.Landscape)
			{
				// Example on a landscape tablet 1280 wide: 1280 * 0.33 = 422.4 > 375, so the panel
				// becomes 422. At 1024 wide, 337.92 is not larger, so the panel stays 375.
				if (width * SIDE_PANEL_DESIRABLE_PROPORTION > 375)
				{
					sidePanelWidth = (Int32)(width * SIDE_PANEL_DESIRABLE_PROPORTION);
				}
				defaultWidth -= sidePanelWidth;
			}

			width = defaultWidth;
			// The height always follows a 16:9 ratio of the final width, rounded to the nearest
			// integer.
			height = (Int32)Math.Round(width * 9f / 16f);
		}

		private void ChangeVideoPlayerParent(Boolean toFull)
		{
			// Each element is detached from whatever parent it has before being added to the
			// target, so it is never in two containers at once; an element with no container
			// parent is just added.
			var target = toFull ? this.fullScreenContainer : this.playerElementContainer;

			(this.videoPlayerElement.Parent as IUIElementContainer)?.RemoveChild(this.videoPlayerElement);
			target.AddChild(this.videoPlayerElement);

			(this.castingContainer.Parent as IUIElementContainer)?.RemoveChild(this.castingContainer);
			target.AddChild(this.castingContainer);

			(this.PlayerControlView.Parent as IUIElementContainer)?.RemoveChild(this.PlayerControlView);
			target.AddChild(this.PlayerControlView);
		}

		/// <summary>
		/// The horizontalGravity argument is not applied to the button. The button fills its
		/// container and sets separate colors for the normal and pressed states.
		/// </summary>
		private IButtonElement CreateSongQueueControlButton(String buttonText, LayoutGravity horizontalGravity)
		{
			var playerSongQueueColors = PlayerSongQueueColors.GetInstance();
			var button = new ButtonElement
			{
				HeightMode = SizeMode.Fill,
				WidthMode = SizeMode.Fill,
				PaddingLeft = 30,
				PaddingRight = 30,
				BorderWidth = 0,
				Font = Fonts.SEMIBOLD.WithSize(15),
				BorderColor = playerSongQueueColors.ButtonBorder,
				Text = buttonText
			};
			button.SetBackgroundColorForState(playerSongQueueColors.ButtonBackgroundNormal, ControlElementState.Normal);
			button.SetBackgroundColorForState(playerSongQueueColors.ButtonBackgroundPressed, ControlElementState.Pressed);
			button.SetTextColorForState(playerSongQueueColors.ButtonTextNormal, ControlElementState.Normal);
			button.SetTextColorForState(playerSongQueueColors.ButtonTextPressed, ControlElementState.Pressed);

			return button;
		}

		/// <summary>
		/// Existing top constraints are cleared first so the new connections don't conflict with
		/// the ones from the previous layout pass.
		/// </summary>
		private void ResetPlayerConstraints()
		{
			var set = new SCConstraintSet();
			set.Clone(this.playerContainer);
			set.Clear(this.PlayerControlView.Seek, ConstraintSide.Top);
			set.Clear(this.createSubscribeButtonContainer, ConstraintSide.Top);
			set.Clear(this.playerElementContainer, ConstraintSide.Top);

			set.Connect(this.PlayerControlView.Seek, ConstraintSide.Top, this.playerElementContainer, ConstraintSide.Top, this.playerTotalHeight - 20);

			// Reads the visibility that UpdateCreateSubscribeButtonVisibility set. When visible,
			// the button container sits at the top and the video goes right below it; otherwise
			// the video is pinned to the top.
			if (this.createSubscribeButtonContainer.Visibility == Visibility.Visible)
			{
				set.Connect(this.createSubscribeButtonContainer, ConstraintSide.Top, null, ConstraintSide.Top);
				set.Connect(this.playerElementContainer, ConstraintSide.Top, this.createSubscribeButtonContainer, ConstraintSide.Bottom);
			}
			else
			{
				set.Connect(this.playerElementContainer, ConstraintSide.Top, null, ConstraintSide.Top);
			}

			set.ApplyTo(this.playerContainer);
		}

		private void UpdateCreateSubscribeButtonVisibility()
		{
			// Example with a 219-high video and a button total of 80: visible gives 80 + 219 + 20
			// = 319, hidden gives 219 + 20 = 239.
			if (this.CreateAccountButtonVisible || this.SubscribeButtonVisible)
			{
				this.createSubscribeButtonContainer.Visibility = Visibility.Visible;
				this.createSubscribeButtonContainer.HeightMode = SizeMode.Content;
				this.playerContainerHeight = this.createSubscribeButtonElementTotalHeight + this.playerTotalHeight + 20;
			}
			else
			{
				this.createSubscribeButtonContainer.Visibility = Visibility.Invisible;
				// Invisible alone would keep the space; the zero height is what collapses it.
				this.createSubscribeButtonContainer.Height = 0;
				this.playerContainerHeight = this.playerTotalHeight + 20;
			}

			if (this.playerInfo != null)
			{
				this.playerInfo.MarginTop = this.playerContainerHeight;
			}
			this.playerContainer.Height = this.playerContainerHeight;
			// Only in portrait is the queue stacked under the player, so only then does its top
			// margin follow the container height.
			if (this.rotationService.DeviceConfig.Orientation == DeviceOrientation.Portrait)
			{
				this.songQueueContainer.MarginTop = this.playerContainerHeight;
			}
			// Runs after the visibility change because the constraint rebuild branches on that
			// visibility.
			this.ResetPlayerConstraints();
		}

		#endregion Methods
	}
}

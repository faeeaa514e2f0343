/*
 * Builds and refreshes one karaoke song row: album cover, song name, an optional "in the style of"
 * caption, artist name, a free/purchased icon and a menu icon. CreateCellComponents must run
 * first, because it creates every element and then calls ApplyConstraints to lay them out. Update
 * then passes a model through four setters. Each setter compares the value with a cached field
 * (songId, songIconType, isCurrentSong, songIsPlayed) and changes the UI only when the value
 * differs. Clicks are forwarded through OnCommand. The feedback toast is created on first use by
 * SetToastTest and animated by CreateToastFeedbackAnimation.
 */
using System;
using SyviRen.Core.API;
using SyviRen.Core.API.Chromecast.Player;
using SyviRen.Core.API.Player;
using SyviRen.Core.API.RemoteControl.Player;
using SyviRen.UI.Core.API.Component.ErrorDialog;
using SyviRen.UI.Core.API.Controller.CellController;
using SyviRen.UI.Core.API.Model.CellModel;
using SyviRen.UI.Core.API.Player;
using SyviRen.UI.Core.API.Player.SongPlayer;
using SyviRen.UI.Core.API.Values;
using SyviRen.UI.Core.API.Values.ColorGetters.Cells;
using SyviRen.UI.Core.Resources;
using Cyrodor.UI.Core.API.Animation;
using Cyrodor.UI.Core.API.Animation.Implementation;
using Cyrodor.UI.Core.API.Animation.Result;
using Cyrodor.UI.Core.API.Component.ContextualMenu;
using Cyrodor.UI.Core.API.Extension;
using Cyrodor.UI.Core.API.Graphic;
using Cyrodor.UI.Core.API.List.View;
using Cyrodor.UI.Core.API.Property.Interface;
using Cyrodor.UI.Core.API.Resources;
using Cyrodor.UI.Core.API.Style.Interface;
using Cyrodor.UI.Core.API.UIElement;
using Cyrodor.UI.Core.API.UIElement.Container;
using Cyrodor.UI.Core.API.Utils;
using static Cyrodor.UI.Core.API.UIElement.ContentMode;
using static Cyrodor.UI.Core.API.Style.Interface.LineBreak;
using static Cyrodor.UI.Core.API.Property.Interface.SizeMode;
using static Cyrodor.UI.Core.API.Property.Interface.Visibility;
namespace SyviRen.UI.Core.API.View.CellView {
	public class KaraokeSongCellView : CrossCellViewHolder, IKaraokeSongCellView {

		private static readonly int ALBUM_COVER_SIZE = DeviceUtils.IsTablet ? 60 : 50;
		private static readonly int ALBUM_ELEMENT_BORDER_SIZE = DeviceUtils.IsTablet ? 3 : 2;
		/// <summary>
		/// The padding is the border width plus one pixel, so the current-song border drawn in
		/// UpdateCurrentSongAppearance fits inside the padding without covering the image.
		/// </summary>
		private static readonly int ALBUM_ELEMENT_PADDING_SIZE = 1 + ALBUM_ELEMENT_BORDER_SIZE;

		/// <summary>
		/// Outer size of the cover in the SK layout: on a tablet 60 + (1 + 3) * 2 = 68, on a phone
		/// 50 + (1 + 2) * 2 = 56.
		/// </summary>
		private static readonly int IMAGE_ELEMENT_SIZE = ALBUM_COVER_SIZE + ALBUM_ELEMENT_PADDING_SIZE * 2;

		private static readonly int ARTIST_NAME_FONT_SIZE = DeviceUtils.IsTablet ? 14 : 13;
		private static readonly int IN_THE_STYLE_OF_FONT_SIZE = DeviceUtils.IsTablet ? 8 : 7;
		private static readonly int SONG_NAME_FONT_SIZE = DeviceUtils.IsTablet ? 16 : 15;

		private const int ALBUM_ELEMENT_EMPTY_PIXELS = 1;
		private const int INBETWEEN_ELEMENT_SPACING = 16; // In some elements it is recommended to use this value as padding

		#region Properties
		private IImageElement albumCover;
		private ITextElement artistName;
		private ITextElement feedbackToastTextElement;
		private IUIElementContainer feedbackToast;
		private ITextElement inTheStyleOf;
		private bool isCurrentSong;
		private IImageElement menuElement;
		private IImageElement songIcon;
		private SongIconType songIconType;
		private string songId;
		private bool songIsPlayed;
		private ITextElement songName;
		private ChainElement textChain;
		#endregion
		#region Interface Properties
		/// <summary>
		/// The event starts with an empty handler, so raising it with no subscribers does not
		/// throw.
		/// </summary>
		public event Action<SongCellCommand> OnCommand = _ => { };

		/// <summary>
		/// Read when CreateCellComponents picks the text colors and whenever the background is
		/// recomputed. Changing it after creation does not recolor text that already exists.
		/// </summary>
		public ColorTheme ColorTheme { get; set; } = ColorTheme.DARK;

		public IAnchor MenuAnchor { get; private set; }
		#endregion

		#region Public Methods
		/// <summary>
		/// feedbackToast must already exist, which means SetToastTest has been called, or reading
		/// its Parent fails. The toast is shown when the set starts and hidden when it ends,
		/// whether or not the set was canceled.
		/// </summary>
		public IAnimationSet CreateToastFeedbackAnimation() {
			var result = new AnimationSet {
				OnAnimationStartAction = () => feedbackToast.Visibility = Visibility.VISIBLE,
				OnAnimationEndAction = wasCanceled => feedbackToast.Visibility = Visibility.GONE
			};

			var parent = feedbackToast.Parent;

			var translateFrom = new TranslateAnimation(feedbackToast) {
				Duration = 350, // 0.35 sec
				Interpolator = AnimationEasing.END
			};
			// Entry leg over 0.35 s. The second relative value moves from 1 to 0 while the others
			// stay at 0.
			translateFrom.TranslateFromToRelativeView(
				parent, 0, parent,
				0, parent, 1,
				parent, 0);
			result.Add(translateFrom);
			
			var translateTo = new TranslateAnimation(feedbackToast) {
				StartDelay = 1350, // 1.35 sec
				Duration = 350, // 0.35 sec
				Interpolator = AnimationEasing.START
			};
			// Exit leg, delayed by 1.35 s. The same relative value moves from 0 to -1, so the
			// toast leaves on the opposite side from where it entered.
			translateTo.TranslateFromToRelativeView(
				parent, 0, parent,
				0, parent, 0,
				parent, -1);
			result.Add(translateTo);

			return result;
		}

		public IUIElement GetMenuElement() {
			return menuElement;
		}

		/// <summary>
		/// Assigns Text only when it differs, so repeated calls with the same string do not touch
		/// the element.
		/// </summary>
		public void SetToastTest(string text) {
			// Creating the FeedbackToast so we don't have to add it to all items in the song-queue but only to the one that will show a toast
			if (feedbackToast == null) {
				AddFeedbackToast();
			}

			if (feedbackToastTextElement.Text != text) {
				feedbackToastTextElement.Text = text;
			}
		}

		/// <summary>
		/// Each step returns early when its cached value is unchanged, so calling Update repeatedly
		/// with the same model is cheap.
		/// </summary>
		public void Update(KaraokeSongCellModel model) {
			UpdateSongInfo(model.KaraokeSong);
			SetSongIconType(model.IconType);
			SetCurrentSong(model.IsCurrentSong);
			UpdateWasPlayedSongAppearance(model.WasPlayed);
		}
		#endregion
		#region Abstract/Override Methods
		protected override void CreateCellComponents() {
			var isSK = AppType.Brand == Communication.Galaxie.AppBrand.SK;
			var cellColors = KaraokeSongCellColors.GetInstance();

			CellView.ClipsToBounds = true;

			// A tap anywhere on the row raises MenuClicked. The cover below handles its own tap
			// and raises AlbumClicked.
			CellView.SetClickAction(() => OnCommand(SongCellCommand.MenuClicked));

			// --- Creating the album cover ---
			albumCover = new ImageElement {
				Height = isSK ? IMAGE_ELEMENT_SIZE : (int) Dimensions.SONGQUEUE_CELL_HEIGHT,
				Width = isSK ? IMAGE_ELEMENT_SIZE : (int) Dimensions.SONGQUEUE_CELL_HEIGHT,
				ContentMode = ASPECT_FILL,
				PaddingTop = isSK ? ALBUM_ELEMENT_PADDING_SIZE : 0,
				PaddingBottom = isSK ? ALBUM_ELEMENT_PADDING_SIZE : 0,
				PaddingLeft = isSK ? ALBUM_ELEMENT_PADDING_SIZE : 0,
				PaddingRight = isSK ? ALBUM_ELEMENT_PADDING_SIZE : 0,
				BorderColor = cellColors.AlbumCoverBorder,
				BackgroundColor = cellColors.AlbumCoverBackground,
				VerticalLayoutGravity = LayoutGravity.CENTER
			};
			albumCover.SetClickAction(() => OnCommand(SongCellCommand.AlbumClicked));
			CellView.AddChild(albumCover);

			// --- Creating the song name ---
			songName = new TextElement {
				WidthMode = MATCH_PARENT,
				HeightMode = WRAP_CONTENT,
				Font = Fonts.BOLD.WithSize(SONG_NAME_FONT_SIZE),
				TextColor = ColorTheme == ColorTheme.DARK
					? cellColors.SongNameThemeDarkText
					: cellColors.SongNameThemeLightText,
				TextAlignment = TextAlignment.LEFT,
				Lines = 1,
				LineBreak = TRUNCATE_TAIL
			};
			CellView.AddChild(songName);

			// --- Creating the in the style of text
			// Only added if we don't have the peopleDJ or filmstar feature
			if (!FeatureService.Service.HasFeature(Communication.Galaxie.Feature.PEOPLEDJ_OR_FILMSTAR)) {
				// When the feature is present this field stays null. ApplyConstraints and
				// ChangeTextOpacity both check for that.
				inTheStyleOf = new TextElement {
					WidthMode = MATCH_PARENT,
					HeightMode = WRAP_CONTENT,
					Font = Fonts.SEMIBOLD.WithSize(IN_THE_STYLE_OF_FONT_SIZE),
					TextColor = ColorTheme == ColorTheme.DARK
						? cellColors.InStyleOfThemeDarkText
						: cellColors.InStyleOfThemeLightText,
					TextAlignment = TextAlignment.LEFT,
					Text = Strings.InTheStyleOf.ToUpper(),
					Lines = 1,
					LineBreak = TRUNCATE_TAIL
				};
				CellView.AddChild(inTheStyleOf);
			}

			// --- Creating the artist name ---
			artistName = new TextElement {
				WidthMode = MATCH_PARENT,
				HeightMode = WRAP_CONTENT,
				Font = (isSK ? Fonts.SEMIBOLD : Fonts.NORMAL).WithSize(ARTIST_NAME_FONT_SIZE),
				TextColor = ColorTheme == ColorTheme.DARK
					? cellColors.ArtistNameThemeDarkText
					: cellColors.ArtistNameThemeLightText,
				TextAlignment = TextAlignment.LEFT,
				Lines = 1,
				LineBreak = TRUNCATE_TAIL
			};
			CellView.AddChild(artistName);

			// Paints the song icon depending on if it is purchased or not
			songIcon = new ImageElement {
				WidthMode = WRAP_CONTENT,
				HeightMode = WRAP_CONTENT,
				VerticalLayoutGravity = LayoutGravity.CENTER,
				ContentMode = ASPECT_FILL
			};
			// On Android the icon starts at 0x0 so it takes no width while empty. SetSongIconType
			// switches it to WRAP_CONTENT once an image is set.
			if (DeviceUtils.Platform == Platform.ANDROID) {
				songIcon.Width = 0;
				songIcon.Height = 0;
			}

			CellView.AddChild(songIcon);

			// --- Creating context menu element ---
			menuElement = new ImageElement {
				VerticalLayoutGravity = LayoutGravity.CENTER,
				Image = Image.FromResource(AppType.Brand != Communication.Galaxie.AppBrand.SK ? Images.OptionsIconSk : Images.OptionsIcon),
				ContentMode = ASPECT_FILL,
				PaddingLeft = (int) (Dimensions.CELL_ACCESSORY_PADDING * 0.15),
			};
			CellView.AddChild(menuElement);

			// Exposes the menu icon as an anchor that the contextual menu can be positioned
			// against.
			MenuAnchor = menuElement.ToAnchor();

			// --- Creating chain ---
			textChain = new ChainElement {
				HeightMode = CONSTRAINT,
				Gravity = Gravity.FLAG_CENTER_VERTICAL,
				Orientation = Orientation.VERTICAL,
				ChainSpread = ChainSpread.SPREAD_INSIDE
			};
			CellView.AddChild(textChain);

			// --- Apply constraints ---
			ApplyConstraints();
		}
		#endregion

		/// <summary>
		/// Keeps the element's current RGB and replaces only the alpha. A null element, such as a
		/// missing caption, is skipped.
		/// </summary>
		private static void ChangeTextOpacity(ITextElement textElement, byte alpha) {
			if (textElement != null) {
				var originalInStyleOfColor = textElement.TextColor;
				textElement.TextColor = Color.FromRGBA(originalInStyleOfColor.Red, originalInStyleOfColor.Green, originalInStyleOfColor.Blue, alpha);
			}
		}

		/// <summary>
		/// The container starts GONE and is made visible only while the toast animation runs.
		/// Tapping it raises AlbumClicked, the same command as the cover.
		/// </summary>
		private void AddFeedbackToast() {
			var cellToastColors = KaraokeSongCellColors.GetInstance();

			// --- Creating container ---
			feedbackToast = new UIElementAbsoluteContainer {
				HeightMode = CONSTRAINT,
				WidthMode = CONSTRAINT,
				BackgroundColor = cellToastColors.FeedbackToastBackground,
				Visibility = GONE
			};
			feedbackToast.SetClickAction(() => OnCommand(SongCellCommand.AlbumClicked));

			CellView.AddChild(feedbackToast);

			// --- Creating ToastText ---
			feedbackToastTextElement = new TextElement {
				HeightMode = WRAP_CONTENT,
				WidthMode = WRAP_CONTENT,
				PaddingLeft = INBETWEEN_ELEMENT_SPACING,
				PaddingRight = INBETWEEN_ELEMENT_SPACING,
				HorizontalLayoutGravity = LayoutGravity.CENTER,
				VerticalLayoutGravity = LayoutGravity.CENTER,
				TextColor = cellToastColors.FeedbackToastText,
				Font = Fonts.BLACK.WithSize(INBETWEEN_ELEMENT_SPACING),
				Lines = 1,
				LineBreak = TRUNCATE_TAIL
			};

			feedbackToast.AddChild(feedbackToastTextElement);
		}

		/// <summary>
		/// Clones the cell's current constraints, edits them, and applies them back. Horizontally,
		/// from left to right: margin (16 on SK, otherwise 0), cover, 16, text chain, 8, song icon,
		/// 0.35 × accessory padding, menu icon, then the accessory padding to the right edge.
		/// </summary>
		private void ApplyConstraints() {
			var isSK = AppType.Brand == Communication.Galaxie.AppBrand.SK;
			var setUp = new SCConstraintSet();
			setUp.Clone(CellView);

			// Resize the width of all UIElements
			setUp.ConstrainWidth(textChain, -1);
			setUp.ConstrainWidth(songName, -1);
			setUp.ConstrainWidth(artistName, -1);

			// Album Cover position
			setUp.Connect(
				albumCover, ConstraintSide.LEFT,
				null, ConstraintSide.LEFT,
				isSK ? INBETWEEN_ELEMENT_SPACING : 0);

			// Chain for songName/inTheStyleOf/artistName
			setUp.Connect(
				textChain, ConstraintSide.LEFT,
				albumCover, ConstraintSide.RIGHT,
				INBETWEEN_ELEMENT_SPACING);
			setUp.Connect(
				textChain, ConstraintSide.RIGHT,
				songIcon, ConstraintSide.LEFT,
				8);

			// Contextual menu position
			setUp.Connect(songIcon, ConstraintSide.RIGHT, menuElement, ConstraintSide.LEFT, (int) (Dimensions.CELL_ACCESSORY_PADDING * 0.35));
			setUp.Connect(menuElement, ConstraintSide.RIGHT, null, ConstraintSide.RIGHT, Dimensions.CELL_ACCESSORY_PADDING);
			
			// Connects SongName to both sides of the chain
			setUp.Connect(songName, ConstraintSide.LEFT, textChain, ConstraintSide.LEFT, 0);
			setUp.Connect(songName, ConstraintSide.RIGHT, textChain, ConstraintSide.RIGHT, 0);

			// Connects ArtistName to both sides of the chain
			setUp.Connect(artistName, ConstraintSide.LEFT, textChain, ConstraintSide.LEFT, 0);
			setUp.Connect(artistName, ConstraintSide.RIGHT, textChain, ConstraintSide.RIGHT, 0);

			// The chain holds only the elements that were created, stacked vertically and spread
			// inside the chain's height.
			if (inTheStyleOf != null) {
				setUp.ConstrainWidth(inTheStyleOf, -1);
				setUp.Connect(inTheStyleOf, ConstraintSide.LEFT, textChain, ConstraintSide.LEFT, 0);
				setUp.Connect(inTheStyleOf, ConstraintSide.RIGHT, textChain, ConstraintSide.RIGHT, 0);
				setUp.CreateChain(textChain, new IUIElement[] { songName, inTheStyleOf, artistName }, null);
			} else {
				setUp.CreateChain(textChain, new IUIElement[] { songName, artistName }, null);
			}

			setUp.ApplyTo(CellView);
		}

		/// <summary>
		/// The field starts false, so a first model with IsCurrentSong false leaves the background
		/// and border untouched.
		/// </summary>
		private void SetCurrentSong(bool isCurrent) {
			if (isCurrent != isCurrentSong) {
				isCurrentSong = isCurrent;
				UpdateCurrentSongAppearance();
			}
		}

		/// <summary>
		/// The cached type starts at the enum's default value, so a first model with that same type
		/// leaves the icon in its initial empty, 0x0 state.
		/// </summary>
		private void SetSongIconType(SongIconType iconType) {
			if (songIconType != iconType) {
				songIconType = iconType;
				var isSK = AppType.Brand == Communication.Galaxie.AppBrand.SK;

				switch (songIconType) {
					case SongIconType.Free:
						songIcon.Image = Image.FromResource(isSK ? Images.FreeSong : Images.FreeSongSk);
						if (DeviceUtils.Platform == Platform.ANDROID) {
							songIcon.WidthMode = WRAP_CONTENT;
							songIcon.HeightMode = WRAP_CONTENT;
						}

						break;

					case SongIconType.Purchased:
						songIcon.Image = Image.FromResource(isSK ? Images.PurchasedSong : Images.PurchasedSongSk);
						if (DeviceUtils.Platform == Platform.ANDROID) {
							songIcon.WidthMode = WRAP_CONTENT;
							songIcon.HeightMode = WRAP_CONTENT;
						}

						break;

					// Any other type clears the image and, on Android, collapses the icon back to
					// 0x0.
					default:
						songIcon.Image = null;
						if (DeviceUtils.Platform == Platform.ANDROID) {
							songIcon.Width = 0;
							songIcon.Height = 0;
						}

						break;
				}
			}
		}

		/// <summary>
		/// Picks the background from two colors per theme. The border is ALBUM_ELEMENT_BORDER_SIZE
		/// (3 on a tablet, 2 on a phone) for the current song and 0 otherwise.
		/// </summary>
		private void UpdateCurrentSongAppearance() {
			var cellColors = KaraokeSongCellColors.GetInstance();

			Color selectedColor = ColorTheme == ColorTheme.DARK ? cellColors.SelectedSongThemeDarkBackground : cellColors.SelectedSongThemeLightBackground;
			Color defaultColor = ColorTheme == ColorTheme.DARK ? cellColors.UnselectedSongThemeDarkBackground : cellColors.UnselectedSongThemeLightBackground;

			Color backgroundColor = isCurrentSong ? selectedColor : defaultColor;

			if (backgroundColor != CellView.BackgroundColor) {
				CellView.BackgroundColor = backgroundColor;
			}

			albumCover.BorderWidth = isCurrentSong ? ALBUM_ELEMENT_BORDER_SIZE : 0;

		}

		/// <summary>
		/// Keyed on ID only: a song with the same ID keeps the previous name, artist and cover. An
		/// empty or null CoverSmall clears the cover image.
		/// </summary>
		private void UpdateSongInfo(Communication.Galaxie.Model.KaraokeSong song) {
			if (song.ID != songId) {
				songId = song.ID;
				songName.Text = song.Name.ToUpper();
				artistName.Text = song.ArtistDisplay;
				albumCover.Image = !string.IsNullOrEmpty(song.CoverSmall) ? Image.FromUrl(song.CoverSmall) : null;
			}
		}

		private void UpdateWasPlayedSongAppearance(bool wasPlayed) {
			if (songIsPlayed != wasPlayed) {
				songIsPlayed = wasPlayed;
				// A played song's text gets alpha (byte)(255 × 0.6) = 153. Otherwise the alpha is
				// 255.
				var alpha = (byte) (songIsPlayed ? 255f * 0.6f : 255);

				ChangeTextOpacity(artistName, alpha);
				ChangeTextOpacity(inTheStyleOf, alpha);
				ChangeTextOpacity(songName, alpha);
			}
		}
	}

}

/*
 * Renders one karaoke song row plus a transient feedback toast. CreateCellComponents builds an
 * album cover, a vertical text chain (song name, an optional "in the style of" label, artist
 * name), a status icon and a menu icon, and ApplyConstraints lines them up left to right. Update
 * pushes a KaraokeSongCellModel through four setters; each compares the new value with a cached
 * field and touches the view only on a difference. Clicks are reported through OnCommand. The
 * toast is built lazily by SetToastTest and must exist before CreateToastFeedbackAnimation runs,
 * since that method reads feedbackToast.Parent directly.
 */
using System;
using Android.Runtime;
using Cyrodor.UI.Core.API.Animation;
using Cyrodor.UI.Core.API.Animation.Implementation;
using Cyrodor.UI.Core.API.Utils;
using Cyrodor.UI.Core.API.Extension;
using Cyrodor.UI.Core.API.Graphic;
using Cyrodor.UI.Core.API.Component.ContextualMenu;
using Cyrodor.UI.Core.API.Property.Interface;
using Cyrodor.UI.Core.API.UIElement;
using Cyrodor.UI.Core.API.UIElement.Container;
using Cyrodor.UI.Core.API.List.View;
using Cyrodor.UI.Core.API.Style.Interface;
using Communication.Galaxie;
using Communication.Galaxie.Model;
using SyviRen.Core.Constants;
using SyviRen.Core.Controller.CellController;
using SyviRen.Core.Features;
using SyviRen.Core.Model.CellModel;
using SyviRen.Core.Resources;
using SyviRen.Core.Settings;
using SyviRen.Core.Values;
using SyviRen.Core.Values.ColorGetters.Cells;
using Image = Cyrodor.UI.Core.API.UIElement.Image;

namespace SyviRen.Core.View.CellView
{
    [Preserve(AllMembers=true)]
    public class KaraokeSongCellView : CrossCellViewHolder, IKaraokeSongCellView
    {
        #region Private constant fields

        /// <summary>
        /// Sizes depend on DeviceUtils.IsTablet. On a tablet the padding is border 3 plus
        /// ALBUM_ELEMENT_EMPTY_PIXELS 1 = 4, so IMAGE_ELEMENT_SIZE is 60 + 4 * 2 = 68; on a phone
        /// it is 2 + 1 = 3 and 50 + 6 = 56. ALBUM_ELEMENT_EMPTY_PIXELS is a const, so it already
        /// has its value when these static fields initialize even though it is declared below them.
        /// </summary>
        private static readonly int ALBUM_COVER_SIZE =
            DeviceUtils.IsTablet ? 60 : 50;
        private static readonly int ALBUM_ELEMENT_BORDER_SIZE =
            DeviceUtils.IsTablet ? 3 : 2;
        private static readonly int ALBUM_ELEMENT_PADDING_SIZE =
            ALBUM_ELEMENT_EMPTY_PIXELS + ALBUM_ELEMENT_BORDER_SIZE;
        private static readonly int ARTIST_NAME_FONT_SIZE =
            DeviceUtils.IsTablet ? 14 : 13;
        private static readonly int IMAGE_ELEMENT_SIZE =
            ALBUM_COVER_SIZE + ALBUM_ELEMENT_PADDING_SIZE * 2;
        private static readonly int IN_THE_STYLE_OF_FONT_SIZE =
            DeviceUtils.IsTablet ? 8 : 7;
        private static readonly int SONG_NAME_FONT_SIZE =
            DeviceUtils.IsTablet ? 16 : 15;

        private const int ALBUM_ELEMENT_EMPTY_PIXELS = 1;
        /// <summary>
        /// Serves as the SELLEZO cover's left margin, the gap between cover and text chain, the
        /// toast text's side padding and the toast font size.
        /// </summary>
        private const int INBETWEEN_ELEMENT_SPACING = 16;

        #endregion

        #region Private instance fields

        private IImageElement albumCover;
        private ITextElement artistName;
        private ITextElement feedbackToastTextElement;
        private IUIElementContainer feedbackToast;
        private ITextElement inTheStyleOf;
        /// <summary>
        /// This field, songIconType, songId and songIsPlayed cache the last applied model values.
        /// They start as false, null or the enum default, so on a new cell a setter called with
        /// those same values changes nothing and the element keeps the look it was built with.
        /// </summary>
        private bool isCurrentSong;
        private IImageElement menuElement;
        private IImageElement songIcon;
        private SongIconType songIconType;
        private string songId;
        private bool songIsPlayed;
        private ITextElement songName;
        private ChainElement textChain;

        #endregion

		#region Public instance properties

		/// <summary>
		/// Read when the texts are created and each time the current-song background is recomputed.
		/// Text colors are chosen only once, in CreateCellComponents, so setting this afterwards
		/// changes only the background.
		/// </summary>
		public ColorTheme ColorTheme { get; set; }

		/// <summary>
		/// Starts with a no-op handler, so raising it needs no null check; outside code can only
		/// add or remove handlers.
		/// </summary>
		public event Action<SongCellCommand> OnCommand = _ => { };

        public IAnchor MenuAnchor { get; private set; }

		#endregion

		#region Public instance methods
		
        /// <summary>
        /// The toast rolls up into place from below over 350 ms, stays for one second, then rolls
        /// on up out of view; it is visible only while the animation runs.
        /// </summary>
        public IAnimationSet CreateToastFeedbackAnimation()
        {
            // Timeline: the entry runs from 0 to 350 ms; the exit starts at 350 + 1000 = 1350 ms
            // and ends at 1700 ms.
            const int PERMANENT_DURATION = 350;

            var animation = new AnimationSet
            {
                OnAnimationStartAction = () => feedbackToast.Visibility = Visibility.Visible,
                OnAnimationEndAction = (bool wasCanceled) => feedbackToast.Visibility = Visibility.Invisible,
            };

            var parentContainer = feedbackToast.Parent;

            var translateIn = new TranslateAnimation(feedbackToast)
            {
                Duration = PERMANENT_DURATION,
                Interpolator = AnimationEasing.EaseInOut,
            };
            // Offsets are fractions of the parent size, so the toast moves up from one full parent
            // height below (1) to its own place (0).
            translateIn.TranslateFromToRelativeView(parentContainer, 0f, parentContainer, 0f,
                                                       parentContainer, 1f, parentContainer, 0f);
            animation.Add(translateIn);

            // Eases out only, unlike the entry, which eases in and out.
            var translateOut = new TranslateAnimation(feedbackToast)
            {
                StartDelay = PERMANENT_DURATION + 1000,
                Duration = PERMANENT_DURATION,
                Interpolator = AnimationEasing.EaseOut,
            };
            // Ends one parent height above the toast's place; because the cell clips to its
            // bounds, the toast disappears past the top edge.
            translateOut.TranslateFromToRelativeView(parentContainer, 0f, parentContainer, 0f,
                                                        parentContainer, 0f, parentContainer, -1f);
            animation.Add(translateOut);

            return animation;
        }

        /// <summary>
        /// Returns the same element that MenuAnchor was built from.
        /// </summary>
        public IUIElement GetMenuElement()
        {
            return menuElement;
        }

        public void SetToastTest(string text)
        {
            // The toast container and its text are built on the first call only, and later calls
            // reuse them. The text is reassigned only when it differs from what is shown.
            if (feedbackToast == null) AddFeedbackToast();

            if (feedbackToastTextElement.Text != text)
                feedbackToastTextElement.Text = text;
        }

        public void Update(KaraokeSongCellModel model)
        {
            // Order is song info, icon, current-song background and border, then played opacity.
            // Each step skips its work when the cached value is unchanged.
            UpdateSongInfo(model.KaraokeSong);
            SetSongIconType(model.IconType);
            SetCurrentSong(model.IsCurrentSong);
            UpdateWasPlayedSongAppearance(model.WasPlayed);
        }

        #endregion

        #region Protected instance methods

        protected override void CreateCellComponents()
        {
            bool isWoi = AppType.Brand == AppBrand.SELLEZO;
            IKaraokeSongCellColors colors = KaraokeSongCellColors.GetInstance();

            // The toast is sized to the cell and starts one cell height below it, so clipping
            // keeps it hidden outside the cell's bounds.
            CellView.ClipsToBounds = true;
            // A tap anywhere on the row reports MenuClicked; the cover, and the toast once it
            // exists, report AlbumClicked instead.
            CellView.SetClickAction(() => OnCommand(SongCellCommand.MenuClicked));

            albumCover = new ImageElement
            {
                Height = isWoi ? IMAGE_ELEMENT_SIZE : (int)Dimensions.SONGQUEUE_CELL_HEIGHT,
                Width = isWoi ? IMAGE_ELEMENT_SIZE : (int)Dimensions.SONGQUEUE_CELL_HEIGHT,
                ContentMode = ContentMode.Center,
                PaddingTop = isWoi ? ALBUM_ELEMENT_PADDING_SIZE : 0,
                PaddingBottom = isWoi ? ALBUM_ELEMENT_PADDING_SIZE : 0,
                PaddingLeft = isWoi ? ALBUM_ELEMENT_PADDING_SIZE : 0,
                PaddingRight = isWoi ? ALBUM_ELEMENT_PADDING_SIZE : 0,
                BorderColor = colors.AlbumCoverBorder,
                BackgroundColor = colors.AlbumCoverBackground,
                VerticalLayoutGravity = LayoutGravity.Center,
            };
            albumCover.SetClickAction(() => { OnCommand(SongCellCommand.AlbumClicked); });
            CellView.AddChild(albumCover);

            songName = new TextElement
            {
                WidthMode = SizeMode.Fix,
                HeightMode = SizeMode.Wrap,
                Font = Fonts.BOLD.WithSize(SONG_NAME_FONT_SIZE),
                TextColor = (ColorTheme == ColorTheme.Dark) ?
                    colors.SongNameThemeDarkText : colors.SongNameThemeLightText,
                TextAlignment = TextAlignment.Left,
                Lines = 1,
                LineBreak = LineBreak.End,
            };
            CellView.AddChild(songName);

            // The label exists only when the KaraokeShowMinimalInTheStyleOf feature is absent.
            // Otherwise inTheStyleOf stays null, and both ApplyConstraints and ChangeTextOpacity
            // handle that case.
            if (!FeatureService.Service.HasFeature(Feature.KaraokeShowMinimalInTheStyleOf))
            {
                inTheStyleOf = new TextElement
                {
                    WidthMode = SizeMode.Fix,
                    HeightMode = SizeMode.Wrap,
                    Font = Fonts.SEMIBOLD.WithSize(IN_THE_STYLE_OF_FONT_SIZE),
                    TextColor = ColorTheme == ColorTheme.Dark ?
                        colors.InStyleOfThemeDarkText : colors.InStyleOfThemeLightText,
                    TextAlignment = TextAlignment.Left,
                    Text = Strings.InTheStyleOf.ToUpper(),
                    Lines = 1,
                    LineBreak = LineBreak.End
                };
                CellView.AddChild(inTheStyleOf);
            }

            artistName = new TextElement
            {
                WidthMode = SizeMode.Fix,
                HeightMode = SizeMode.Wrap,
                Font = isWoi ? Fonts.SEMIBOLD.WithSize(ARTIST_NAME_FONT_SIZE) :
                    Fonts.NORMAL.WithSize(ARTIST_NAME_FONT_SIZE),
                TextColor = (ColorTheme == ColorTheme.Dark) ?
                    colors.ArtistNameThemeDarkText : colors.ArtistNameThemeLightText,
                TextAlignment = TextAlignment.Left,
                Lines = 1,
                LineBreak = LineBreak.End,
            };
            CellView.AddChild(artistName);

            songIcon = new ImageElement
            {
                WidthMode = SizeMode.Wrap,
                HeightMode = SizeMode.Wrap,
                VerticalLayoutGravity = LayoutGravity.Center,
                ContentMode = ContentMode.Center,
            };
            // On Android the icon starts at zero size, so it takes no space until SetSongIconType
            // gives it an image and switches it to Wrap.
            if (DeviceUtils.Platform == Platform.Android) {
                songIcon.Width = 0;
                songIcon.Height = 0;
            }
            CellView.AddChild(songIcon);

            menuElement = new ImageElement()
            {
                VerticalLayoutGravity = LayoutGravity.Center,
                Image = Image.FromResource(
                    (AppType.Brand == AppBrand.Cyrodor) ? Images.OptionsIconSk : Images.OptionsIcon),
                ContentMode = ContentMode.Center,
                PaddingLeft = (int)(Dimensions.CELL_ACCESSORY_PADDING * 0.15),
            };
            CellView.AddChild(menuElement);

            // The anchor wraps menuElement, the same element GetMenuElement returns.
            MenuAnchor = menuElement.ToAnchor();

            textChain = new ChainElement
            {
                HeightMode = SizeMode.MatchParent,
                Gravity = Gravity.Center,
                Orientation = Orientation.Vertical,
                ChainSpread = ChainSpread.SpreadInside,
            };

            CellView.AddChild(textChain);
            ApplyConstraints();
        }

        #endregion

        #region Private static methods

        private static void ChangeTextOpacity(ITextElement textElement, byte alpha)
        {
            // Null is skipped because inTheStyleOf may be absent. The red, green and blue channels
            // are kept and only alpha is replaced.
            if (textElement != null)
            {
                var oldTextColor = textElement.TextColor;
                textElement.TextColor = Color.FromRGBA(oldTextColor.Red, oldTextColor.Green, oldTextColor.Blue, alpha);
            }
        }

        #endregion

        #region Private instance methods

        private void AddFeedbackToast()
        {
            // A full-size absolute container laid over the cell and added after the other
            // children. It starts invisible; only the toast animation's start and end actions show
            // and hide it.
            var colors = KaraokeSongCellColors.GetInstance();

            feedbackToast = new UIElementAbsoluteContainer
            {
                HeightMode = SizeMode.MatchParent,
                WidthMode = SizeMode.MatchParent,
                BackgroundColor = colors.FeedbackToastBackground,
                Visibility = Visibility.Invisible,
            };
            feedbackToast.SetClickAction(() => { OnCommand(SongCellCommand.AlbumClicked); });
            CellView.AddChild(feedbackToast);

            feedbackToastTextElement = new TextElement
            {
                HeightMode = SizeMode.Wrap,
                WidthMode = SizeMode.Wrap,
                PaddingLeft = INBETWEEN_ELEMENT_SPACING,
                PaddingRight = INBETWEEN_ELEMENT_SPACING,
                HorizontalLayoutGravity = LayoutGravity.Center,
                VerticalLayoutGravity = LayoutGravity.Center,
                TextColor = colors.FeedbackToastText,
                Font = Fonts.BLACK.WithSize(INBETWEEN_ELEMENT_SPACING),
                Lines = 1,
                LineBreak = LineBreak.End,
            };
            feedbackToast.AddChild(feedbackToastTextElement);
        }

        private void ApplyConstraints()
        {
            bool isWoi = AppType.Brand == AppBrand.SELLEZO;

			var constraintSet = new SCConstraintSet ();

			// Clone runs after every child built here has been added. The feedback toast is added
			// later by SetToastTest, so it is not part of this set.
			constraintSet.Clone (CellView);

			constraintSet.ConstrainWidth (textChain, -1);
			constraintSet.ConstrainWidth (songName, -1);
			constraintSet.ConstrainWidth (artistName, -1);

			// Horizontal order: cover (16 from the left edge for SELLEZO, 0 otherwise), a 16 gap,
			// the text chain, an 8 gap, the song icon, the menu, then CELL_ACCESSORY_PADDING to
			// the right edge. The text chain takes the width left over, and long texts are cut by
			// their LineBreak.End setting.
			constraintSet.Connect (albumCover, ConstraintSide.Left, null, 
				ConstraintSide.Left, isWoi ? INBETWEEN_ELEMENT_SPACING : 0);
			constraintSet.Connect (textChain, ConstraintSide.Left, albumCover, 
				ConstraintSide.Right, INBETWEEN_ELEMENT_SPACING);
			constraintSet.Connect (textChain, ConstraintSide.Right, songIcon, 
				ConstraintSide.Left, 8);
			constraintSet.Connect (songIcon, ConstraintSide.Right, menuElement, 
				ConstraintSide.Left, (int)(Dimensions.CELL_ACCESSORY_PADDING * 0.35));
			constraintSet.Connect (menuElement, ConstraintSide.Right, null, ConstraintSide.Right, Dimensions.CELL_ACCESSORY_PADDING);

			// Each text is pinned to both sides of the chain, so it takes the chain's full width.
			constraintSet.Connect (songName, ConstraintSide.Left, textChain, ConstraintSide.Left, 0);
			constraintSet.Connect (songName, ConstraintSide.Right, textChain, ConstraintSide.Right, 0);
			constraintSet.Connect (artistName, ConstraintSide.Left, textChain, ConstraintSide.Left, 0);
			constraintSet.Connect (artistName, ConstraintSide.Right, textChain, ConstraintSide.Right, 0);

			// The vertical chain holds three texts when the label exists and two otherwise.
			if (inTheStyleOf != null) {
				constraintSet.ConstrainWidth (inTheStyleOf, -1);
				constraintSet.Connect (inTheStyleOf, ConstraintSide.Left, textChain, ConstraintSide.Left, 0);
				constraintSet.Connect (inTheStyleOf, ConstraintSide.Right, textChain, ConstraintSide.Right, 0);
				constraintSet.CreateChain (textChain, new IUIElement[] { songName, inTheStyleOf, artistName }, null);
			} else {
				constraintSet.CreateChain (textChain, new IUIElement[] { songName, artistName }, null);
			}

			constraintSet.ApplyTo (CellView);
        }

        private void SetCurrentSong(bool isCurrent)
        {
            // Only an actual change of value restyles the cell.
            if (isCurrent != isCurrentSong)
            {
                isCurrentSong = isCurrent;
                UpdateCurrentSongAppearance();
            }
        }

        private void SetSongIconType(SongIconType iconType)
        {
            if (songIconType != iconType)
            {
                songIconType = iconType;

                bool isWoi = AppType.Brand == AppBrand.SELLEZO;

                // Free and Purchased each pick a brand-specific image and, on Android, restore
                // Wrap sizing. Any other type clears the image and, on Android, collapses the icon
                // to zero size, so the text chain, which ends at the icon's left side, gets wider.
                switch (songIconType)
                {

                case SongIconType.Free:
                    songIcon.Image = Image.FromResource(isWoi ?
                                                        Images.FreeSong : Images.FreeSongSk);
                    if (DeviceUtils.Platform == Platform.Android)
                    {
                        songIcon.WidthMode = SizeMode.Wrap;
                        songIcon.HeightMode = SizeMode.Wrap;
                    }
                    break;

                case SongIconType.Purchased:
                    songIcon.Image = Image.FromResource(isWoi ?
                                                        Images.PurchasedSong : Images.PurchasedSongSk);
                    if (DeviceUtils.Platform == Platform.Android)
                    {
                        songIcon.WidthMode = SizeMode.Wrap;
                        songIcon.HeightMode = SizeMode.Wrap;
                    }
                    break;

                default:
                    songIcon.Image = null;
                    if (DeviceUtils.Platform == Platform.Android)
                    {
                        songIcon.Width = 0;
                        songIcon.Height = 0;
                    }
                    break;

                }
            }
        }

        private void UpdateCurrentSongAppearance()
        {
            var colors = KaraokeSongCellColors.GetInstance();
			// The theme picks between dark and light variants for both the selected and unselected
			// backgrounds.
			Color coloredBackgroundColor = ((ColorTheme == ColorTheme.Dark) ?
			                                          colors.SelectedSongThemeDarkBackground :
			                                          colors.SelectedSongThemeLightBackground);
			Color uncoloredBackgroundColor = ((ColorTheme == ColorTheme.Dark) ?
			                                            colors.UnselectedSongThemeDarkBackground :
			                                            colors.UnselectedSongThemeLightBackground);

            var backgroundColor = isCurrentSong ? coloredBackgroundColor : uncoloredBackgroundColor;

            // The background is assigned only when it differs from the one already set.
            if (backgroundColor != CellView.BackgroundColor)
                CellView.BackgroundColor = backgroundColor;

            // The border shows only on the current song. For SELLEZO, the cover's padding already
            // reserves this width plus ALBUM_ELEMENT_EMPTY_PIXELS.
            albumCover.BorderWidth = (isCurrentSong ? ALBUM_ELEMENT_BORDER_SIZE : 0);
        }

        private void UpdateSongInfo(KaraokeSong song)
        {
            // Keyed on ID only, so a model with the same ID but a changed name, artist or cover
            // leaves the texts and image as they are. The song name is upper-cased, and a null or
            // empty CoverSmall clears the cover image.
            if (song.ID != songId)
            {
                songId = song.ID;

                songName.Text = song.Name.ToUpper();
                artistName.Text = song.ArtistDisplay;
				albumCover.Image = !String.IsNullOrEmpty (song.CoverSmall) ? Image.FromUrl (song.CoverSmall) : null;
            }
        }

        private void UpdateWasPlayedSongAppearance(bool wasPlayed)
        {
            if (songIsPlayed != wasPlayed)
            {
                songIsPlayed = wasPlayed;

                // Played songs get alpha 153, which is 60% of 255; others get full opacity. The
                // new color is rebuilt from each text's current color, so the theme's RGB is kept.
                byte songOpacity = (byte)(songIsPlayed ? 153 : byte.MaxValue);

                ChangeTextOpacity(artistName, songOpacity);
                ChangeTextOpacity(inTheStyleOf, songOpacity);
                ChangeTextOpacity(songName, songOpacity);
            }
        }

        #endregion

    }
}

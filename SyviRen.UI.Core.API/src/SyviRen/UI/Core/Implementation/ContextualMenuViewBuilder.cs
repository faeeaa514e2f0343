/*
 * Builds the element trees for the app's contextual menus: a plain item list, a party mix play
 * menu, a player settings panel, a song menu and a full-screen song menu. Each public method
 * creates fresh containers, fills them with item rows from CreateMenuItemView and the shared
 * header, cancel and subscribe helpers, then returns the root element. Styling comes from per-menu
 * color providers read through GetInstance, and from two flags read on each call: whether the
 * brand is KaraokeOnDemand and whether the device is a tablet. No state is kept between calls, and
 * each click handler captures only the arguments of the call that built it. Two builders lay out
 * their item rows in a vertical constraint chain; the other list-style builders use plain vertical
 * stacks.
 */
using Communication.Galaxie;
using Communication.Galaxie.Model;
using SyviRen.Core.API;
using SyviRen.UI.Core.API;
using SyviRen.UI.Core.API.Component;
using SyviRen.UI.Core.API.Values;
using SyviRen.UI.Core.API.Values.ColorGetters.Component;
using Cyrodor.UI.Core.API.Component;
using Cyrodor.UI.Core.API.Extension;
using Cyrodor.UI.Core.API.Menu;
using Cyrodor.UI.Core.API.Property.Interface;
using Cyrodor.UI.Core.API.Style.Interface;
using Cyrodor.UI.Core.API.UIElement;
using Cyrodor.UI.Core.API.UIElement.Component;
using Cyrodor.UI.Core.API.UIElement.Container;
using Cyrodor.UI.Core.API.Utils;
using System;
using System.Collections.Generic;
using System.Globalization;
using static SyviRen.UI.Core.API.Values.Fonts;
using Style = Cyrodor.UI.Core.API.Style;

namespace SyviRen.UI.Core.Implementation
{
    /// <summary>
    /// Holds only constants, so one instance can build any number of menus; every element a method
    /// returns is newly created and owned by the caller.
    /// </summary>
    public class ContextualMenuViewBuilder : IContextualMenuViewBuilder
    {
        /// <summary>
        /// Sizes in layout units shared by the builders; several are picked in pairs by brand or
        /// device, as noted where they are used.
        /// </summary>
        private const int ALBUM_ARTIST_NAME_FONT_SIZE = 14;
        /// <summary>
        /// The small cover is used for song headers on the KaraokeOnDemand brand; the large one for
        /// other brands and for every party mix header.
        /// </summary>
        private const int ALBUM_COVER_SIZE = 75;
        private const int ALBUM_COVER_SIZE_LARGE = 125;
        private const int ALBUM_IN_THE_STYLE_OF_FONT_SIZE = 10;
        private const int ALBUM_INFOS_PADDING = 25;
        private const int ALBUM_SONG_NAME_FONT_SIZE = 16;
        private const int BOTTOM_PADDING = 20;
        private const int ELEMENT_HORIZONTAL_SPACING = 16;
        private const int ELEMENT_VERTICAL_SPACING = 15;
        private const int MENU_ELEMENT_FONT_SIZE = 18;
        private const int MENU_ELEMENT_HEIGHT = 50;
        private const int MENU_ELEMENT_LEFT_MARGIN = 32;
        private const int MENU_OPTIONS_TOP_OFFSET = 5;
        private const int PADDING_SIDE = 20;
        private const int SAMPLE_ICON_RIGHT_MARGIN = 15;
        private const int SONG_QUEUE_LIST_STATE_FONT_SIZE = 16;
        /// <summary>
        /// Fraction of the parent width for the subscribe button under SizeMode.WrapPercent, so
        /// .65f gives it 65% of that width.
        /// </summary>
        private const float SUBSCRIBE_BUTTON_WIDTH_PERCENT = .65f;

        //============
        // Public
        // ===========

        /// <summary>
        /// Create a view contextual menu.
        /// </summary>
        public IUIElement CreateGenericContextualMenu(IList<PopupMenuItem> popupMenuItems, Action dismissAction)
        {
            // All item rows also take their colors from this same generic provider, inside
            // CreateMenuItemView.
            IGenericContextualMenuColors colors = GenericContextualMenuColors.GetInstance();
            var menuContainer = new UIElementStackContainer
            {
                WidthMode = SizeMode.Fill,
                HeightMode = SizeMode.WrapContent,
                Orientation = Orientation.Vertical,
                BackgroundColor = colors.Background
            };

            // Rows are added in list order; an empty list returns a container with no children.
            foreach (var popupMenuItem in popupMenuItems)
            {
                ImageTextButtonElement view = CreateMenuItemView(popupMenuItem, dismissAction);
                menuContainer.AddChild(view);
            }

            // On phones the menu sits at the bottom of its parent; tablets keep the default
            // gravity.
            if (!DeviceUtils.IsTablet)
            {
                menuContainer.VerticalLayoutGravity = LayoutGravity.End;
            }

            return menuContainer;
        }

        /// <summary>
        /// Stacks a party mix header, a queue status line, the item rows in a constraint chain and,
        /// on phones only, a cancel row. The queue numbers are read once here, so the status line
        /// does not update if songQueue changes while the menu is open.
        /// </summary>
        public IUIElement CreatePartyMixPlayMenu(IList<PopupMenuItem> popupMenuItems, KaraokePartyMix partyMixItem, ISongQueue songQueue, Action dismissAction)
        {
            IPartyMixContextualMenuColors colors = PartyMixContextualMenuColors.GetInstance();
            // True only for the KaraokeOnDemand brand; it chooses how the item chain spreads.
            var isSk = AppType.Brand == AppBrand.KaraokeOnDemand;
            var mainContainer = new UIElementStackContainer
            {
                WidthMode = SizeMode.Fill,
                HeightMode = DeviceUtils.IsTablet ? SizeMode.WrapContent : SizeMode.Fill,
                Orientation = Orientation.Vertical,
                BackgroundColor = colors.Background
            };

            // A tap on the root calls dismissAction; the null check lets callers pass no action.
            mainContainer.SetClickAction(()  =>
            {
                dismissAction?.Invoke();
            }, true);
            IUIElement partyMixHeader = CreatePartyMixHeader(partyMixItem);
            mainContainer.AddChild(partyMixHeader);

            // The text and color set here are the defaults; the queue checks below overwrite the
            // text and, when the queue is full, the color.
            var textElement = new TextElement
            {
                WidthMode = SizeMode.Fill,
                HeightMode = SizeMode.WrapContent,
                PaddingTop = ELEMENT_VERTICAL_SPACING,
                PaddingBottom = ELEMENT_VERTICAL_SPACING,
                Font = BOLD.WithSize(SONG_QUEUE_LIST_STATE_FONT_SIZE),
                TextAlignment = Style.Interface.TextAlignment.Center,
                TextColor = colors.SongQueueStateDefaultText,
                BackgroundColor = colors.SongQueueBackground
            };

            mainContainer.AddChild(textElement);

            // Example: MaxSongs 20 with 18 queued leaves 2 free slots; a mix of 5 songs then sets
            // isThereAnyUnaddableSong, and 20 queued would set isSongQueueFull.
            int maxSong = songQueue.MaxSongs;
            int actualSongCount = songQueue.Songs.Count;
            int availableSlotCount = maxSong - actualSongCount;
            bool isThereAnyUnaddableSong = partyMixItem.SongList.Count > availableSlotCount;
            // Full means exactly zero free slots; if more songs than MaxSongs are queued, the
            // difference is negative, which is not full and goes to the count branch.
            bool isSongQueueFull = availableSlotCount == 0;

            if (isSongQueueFull)
            {
                textElement.Text = Resources.Strings.SongQueueIsFull.ToUpper();
                textElement.TextColor = colors.SongQueueStateFullText;
            }
            else
            {
                // Both resource strings are format patterns filled with the queued count and the
                // maximum; the first is upper-cased before formatting, so only the pattern text
                // changes case, not the inserted numbers.
                string songsText = string.Format(Resources.Strings.CurrentSongQueueCount.ToUpper(), songQueue.Songs.Count, songQueue.MaxSongs);
                string attributedSonsText = string.Format(Resources.Strings.CurrentSongQueueCountAttributedText, songQueue.Songs.Count, songQueue.MaxSongs);

                // When the mix will not fit, the second string is passed to MakeAttributedText as
                // the part of songsText to draw in the attributed color; otherwise the plain count
                // is shown in the default color.
                if (isThereAnyUnaddableSong)
                {
                    textElement.AttributedText = textElement.MakeAttributedText(songsText, new string[] { attributedSonsText },
                        new TextAttributes { Font = BOLD.WithSize(SONG_QUEUE_LIST_STATE_FONT_SIZE), TextColor = colors.SongQueueStateAttributedText });
                }
                else
                {
                    textElement.Text = songsText;
                }
            }

            // HeightMode starts at the enum default and is set below: wrap content on tablets, a
            // size relation to the root on phones.
            var dividerConstraintContainer = new ConstraintContainer
            {
                WidthMode = SizeMode.Fill,
                HeightMode = default(SizeMode),
                MarginTop = MENU_OPTIONS_TOP_OFFSET,
                PaddingLeft = MENU_ELEMENT_LEFT_MARGIN,
                PaddingRight = ELEMENT_VERTICAL_SPACING,
                MarginBottom = ELEMENT_VERTICAL_SPACING
            };

            mainContainer.AddChild(dividerConstraintContainer);
            // Every element in this list must also be a child of dividerConstraintContainer, since
            // the chain is built from these elements inside it.
            List<IUIElement> elementViews = new List<IUIElement>();

            foreach (var popupMenuItem in popupMenuItems)
            {
                ImageTextButtonElement view = CreateMenuItemView(popupMenuItem, dismissAction);
                dividerConstraintContainer.AddChild(view);
                elementViews.Add(view);
            }

            // Two 1-unit-high views join the chain after the item rows, so the chain has the item
            // count plus two members.
            var topView = new UIElement
            {
                Height = 1
            };
            var bottomView = new UIElement
            {
                Height = 1
            };

            dividerConstraintContainer.AddChild(topView);
            dividerConstraintContainer.AddChild(bottomView);
            elementViews.Add(topView);
            elementViews.Add(bottomView);

            // Spread distributes the members over the container height; Center groups them in its
            // middle. Spread is used for the KaraokeOnDemand brand or on any tablet.
            var middleIndicatorChain = new ChainElement
            {
                WidthMode = SizeMode.Fill,
                HeightMode = SizeMode.Fill,
                ChainSpread = isSk || DeviceUtils.IsTablet ? ChainSpread.Spread : ChainSpread.Center,
                Orientation = Orientation.Vertical
            };

            dividerConstraintContainer.AddChild(middleIndicatorChain);

            // Clone copies the container as it stands, so it comes after every chain member and
            // the chain element are added; ApplyTo then writes the chain back to the container.
            var viewConstraints = new SCConstraintSet();
            viewConstraints.Clone(dividerConstraintContainer);
            viewConstraints.CreateChain(middleIndicatorChain, elementViews.ToArray(), null);
            viewConstraints.ApplyTo(dividerConstraintContainer);

            // Tablets get no cancel row; there the menu closes through the root tap or an item.
            if (!DeviceUtils.IsTablet)
            {
                mainContainer.AddChild(CreateCancelView(dismissAction));
            }

            if (DeviceUtils.IsTablet)
            {
                dividerConstraintContainer.HeightMode = SizeMode.WrapContent;
            }
            else
            {
                // On phones the options area is tied through a size relation to the bottom of the
                // main container instead of wrapping its content; this happens after the cancel
                // row is added.
                mainContainer.AddSizeRelation(dividerConstraintContainer, null, SpacingRelation.Bottom);
            }

            return mainContainer;
        }

        /// <summary>
        /// Builds the player settings panel: a title, a lead vocal toggle, a display choice between
        /// two radio buttons, and Cancel and Save buttons. Only Save calls applyVideoChangesAction,
        /// with the toggle and radio state mapped back to a mix type and theme type.
        /// </summary>
        public IUIElement CreatePlayerContextualMenu(KaraokeMixType mixType, KaraokeThemeType themeType, Action<KaraokeMixType, KaraokeThemeType> applyVideoChangesAction, Action dismissAction, ILimitedFeaturePopup limitedFeaturePopup)
        {
            IPlayerContextualMenuColors colors = PlayerContextualMenuColors.GetInstance();
            var mainContainer = new UIElementAbsoluteContainer
            {
                WidthMode = SizeMode.Fill,
                HeightMode = DeviceUtils.IsTablet ? SizeMode.WrapContent : SizeMode.Fill,
                BackgroundColor = colors.Background
            };

            // Taps on the full-screen backdrop dismiss; the inner popup below swallows its own
            // taps so they do not reach this handler.
            mainContainer.SetClickAction(() =>
            {
                dismissAction?.Invoke();
            }, true);

            // Example: a shorter screen side of 750 gives viewHeight (750 - 50 - 20) / 4 = 170,
            // then 340 for two rows, and radioGroupHeight 340 / 3 = 113 after integer division.
            int viewTotalHeight = DefaultStyles.ScreenShorterSide;
            int viewHeight = (viewTotalHeight - MENU_ELEMENT_HEIGHT - BOTTOM_PADDING) / 4;
            int viewTotalHeightWithNoSave = 2 * viewHeight;
            int radioGroupHeight = viewTotalHeightWithNoSave / 3;

            var popupContainer = new UIElementStackContainer
            {
                WidthMode = SizeMode.Fill,
                HeightMode = SizeMode.WrapContent,
                VerticalLayoutGravity = LayoutGravity.End,
                Orientation = Orientation.Vertical,
                BackgroundColor = colors.SubBackground
            };
            popupContainer.SetClickAction(()  =>
            {
                // NA - Prevent closing the popup when clicking inside
            }, true);

            mainContainer.AddChild(popupContainer);

            // The header and toggle rows use a fixed 80 on tablets and viewHeight on phones.
            var topContainer = new UIElementAbsoluteContainer
            {
                WidthMode = SizeMode.Fill,
                Height = DeviceUtils.IsTablet ? 80 : viewHeight,
                BackgroundColor = colors.HeaderBackground
            };

            popupContainer.AddChild(topContainer);

            var titleTextElement = new TextElement
            {
                WidthMode = SizeMode.Fill,
                HeightMode = SizeMode.WrapContent,
                VerticalLayoutGravity = LayoutGravity.Center,
                PaddingLeft = PADDING_SIDE,
                PaddingRight = PADDING_SIDE,
                Text = Resources.Strings.KaraokePlayerSettings,
                TextColor = colors.HeaderTitleText,
                TextAlignment = Style.Interface.TextAlignment.Center,
                Font = BOLD.WithSize(FontDimensions.XLARGE_FONT_SIZE)
            };

            topContainer.AddChild(titleTextElement);

            var middleContainer = new UIElementAbsoluteContainer
            {
                WidthMode = SizeMode.Fill,
                Height = DeviceUtils.IsTablet ? 80 : viewHeight,
                BackgroundColor = colors.LeadVocalBackground
            };

            popupContainer.AddChild(middleContainer);

            // The description line is hidden, so the title alone shows the lead vocal state
            // through attributed text.
            ToggleDescriptionComponent leadVocalToggle = new ToggleDescriptionComponent
            {
                WidthMode = SizeMode.Fill,
                HeightMode = SizeMode.Fill,
                PaddingLeft = PADDING_SIDE,
                VerticalLayoutGravity = LayoutGravity.Center
            };
            leadVocalToggle.Title.TextColor = colors.LeadVocalToggleText;
            leadVocalToggle.Title.Font = NORMAL.WithSize(FontDimensions.MEDIUM_FONT_SIZE);
            leadVocalToggle.Title.TextAlignment = Style.Interface.TextAlignment.Center;
            leadVocalToggle.Description.Visibility = Visibility.Gone;
            leadVocalToggle.Toggle.TrackColor = colors.LeadVocalToggleTrack;
            leadVocalToggle.Toggle.ThumbColor = colors.LeadVocalToggleThumb;
            leadVocalToggle.Toggle.TrackOffColor = colors.LeadVocalToggleTrackOff;
            leadVocalToggle.Toggle.PaddingRight = PADDING_SIDE;

            // When this feature check is true, the toggle is locked off and the current mix type
            // is not shown.
            if (FeatureService.Service.HasFeature(Feature.KaraokeLeadVocalsVocalRemover))
            {
                leadVocalToggle.Title.AttributedText = SetLeadVocalAttributedText(colors, leadVocalToggle.Title, Resources.Strings.Off);
                leadVocalToggle.Toggle.Checked = false;
                // Every change forces the toggle back off and opens the paid-feature popup,
                // handing it dismissAction.
                leadVocalToggle.Toggle.OnChange += isChecked =>
                {
                    leadVocalToggle.Toggle.Checked = false;
                    limitedFeaturePopup.ShowPaidFeaturePopup(LimitedPaidFeatureType.LeadVocals, dismissAction);
                };
            }
            else
            {
                // The handler is attached before Checked is set, so the title text always follows
                // the toggle state.
                leadVocalToggle.Toggle.OnChange += isChecked =>
                {
                    string valueText = (isChecked) ? Resources.Strings.On : Resources.Strings.Off;
                    leadVocalToggle.Title.AttributedText = SetLeadVocalAttributedText(colors, leadVocalToggle.Title, valueText);
                };

                // The toggle starts on for every mix type other than Instrumental. The handler is
                // then called directly with that value, so the title shows On or Off from the
                // start.
                leadVocalToggle.Toggle.Checked = mixType != KaraokeMixType.Instrumental;
                leadVocalToggle.Toggle.OnChange(leadVocalToggle.Toggle.Checked);
            }

            middleContainer.AddChild(leadVocalToggle);

            var divider = new UIElement
            {
                WidthMode = SizeMode.Fill,
                Height = 1,
                BackgroundColor = colors.SeparatorLine
            };

            popupContainer.AddChild(divider);

            // The heading and both radio buttons share one height: MENU_ELEMENT_HEIGHT on tablets,
            // radioGroupHeight on phones.
            var songDisplayText = new TextElement
            {
                WidthMode = SizeMode.Fill,
                Height = DeviceUtils.IsTablet ? MENU_ELEMENT_HEIGHT : radioGroupHeight,
                PaddingLeft = PADDING_SIDE,
                PaddingRight = PADDING_SIDE,
                PaddingTop = ALBUM_INFOS_PADDING,
                Text = Resources.Strings.SongDisplay,
                TextColor = colors.SongDisplayText,
                TextAlignment = Style.Interface.TextAlignment.Center,
                Font = BOLD.WithSize(FontDimensions.MEDIUM_FONT_SIZE)
            };

            popupContainer.AddChild(songDisplayText);

            var lyricsOnBlackRadioButton = new RadioButton
            {
                WidthMode = SizeMode.Fill,
                Height = DeviceUtils.IsTablet ? MENU_ELEMENT_HEIGHT : radioGroupHeight,
                PaddingLeft = PADDING_SIDE,
                PaddingRight = PADDING_SIDE
            };

            lyricsOnBlackRadioButton.CreateView(Resources.Strings.LyricsOnBlack);

            popupContainer.AddChild(lyricsOnBlackRadioButton);

            var lyricsOnVideoRadioButton = new RadioButton
            {
                WidthMode = SizeMode.Fill,
                Height = DeviceUtils.IsTablet ? MENU_ELEMENT_HEIGHT : radioGroupHeight,
                PaddingLeft = PADDING_SIDE,
                PaddingRight = PADDING_SIDE
            };

            lyricsOnVideoRadioButton.CreateView(Resources.Strings.VideoBackground);

            popupContainer.AddChild(lyricsOnVideoRadioButton);

            // Both buttons are grouped before either is selected, so the selection below acts on
            // the group.
            var radioButtonGroup = new RadioButtonGroup();
            radioButtonGroup.CreateGroup(lyricsOnBlackRadioButton, lyricsOnVideoRadioButton);

            // With this feature check true, the video option is preselected whatever themeType is,
            // and tapping the black option opens the paid-feature popup.
            if (FeatureService.Service.HasFeature(Feature.KaraokeMixKniArtistBackgroundVideo))
            {
                radioButtonGroup.SelectButton(lyricsOnVideoRadioButton);
                lyricsOnBlackRadioButton.SetClickAction(()  =>
                {
                    limitedFeaturePopup.ShowPaidFeaturePopup(LimitedPaidFeatureType.VideoBackground, dismissAction);
                }, true);
            }
            else
            {
                // Black selects the lyrics-on-black button; every other theme type selects the
                // video button.
                radioButtonGroup.SelectButton(themeType == KaraokeThemeType.Black ? lyricsOnBlackRadioButton : lyricsOnVideoRadioButton);
            }

            var bottomContainer = new UIElementAbsoluteContainer
            {
                WidthMode = SizeMode.Fill,
                Height = MENU_ELEMENT_HEIGHT,
                MarginTop = BOTTOM_PADDING,
                BackgroundColor = colors.BottomButtonsBackground
            };

            popupContainer.AddChild(bottomContainer);

            var cancelButton = new ButtonElement
            {
                WidthMode = SizeMode.WrapContent,
                HeightMode = SizeMode.Fill,
                Text = Resources.Strings.CancelLabel,
                TextAlignment = Style.Interface.TextAlignment.Center,
                Font = NORMAL.WithSize(MENU_ELEMENT_FONT_SIZE),
                PaddingLeft = PADDING_SIDE,
                HorizontalLayoutGravity = LayoutGravity.Start,
                BorderWidth = 0
            };

            cancelButton.SetBackgroundColorForState(colors.CancelButtonBackgroundNormal, ControlElementState.Enabled);
            cancelButton.SetBackgroundColorForState(colors.CancelButtonBackgroundPressed, ControlElementState.Pressed);
            cancelButton.SetTextColorForState(colors.CancelButtonTextNormal, ControlElementState.Enabled);
            cancelButton.SetTextColorForState(colors.CancelButtonTextPressed, ControlElementState.Pressed);
            // Cancel closes the panel without calling applyVideoChangesAction.
            cancelButton.SetClickAction(dismissAction, true);

            bottomContainer.AddChild(cancelButton);

            var saveButton = new ButtonElement
            {
                WidthMode = SizeMode.WrapContent,
                HeightMode = SizeMode.Fill,
                Text = Resources.Strings.Save,
                TextAlignment = Style.Interface.TextAlignment.End,
                Font = NORMAL.WithSize(MENU_ELEMENT_FONT_SIZE),
                PaddingRight = PADDING_SIDE,
                HorizontalLayoutGravity = LayoutGravity.End,
                BorderWidth = 0
            };

            saveButton.SetBackgroundColorForState(colors.SaveButtonBackgroundNormal, ControlElementState.Enabled);
            saveButton.SetBackgroundColorForState(colors.SaveButtonBackgroundPressed, ControlElementState.Pressed);
            saveButton.SetTextColorForState(colors.SaveButtonTextNormal, ControlElementState.Enabled);
            saveButton.SetTextColorForState(colors.SaveButtonTextPressed, ControlElementState.Pressed);

            // Checked maps to Regular and unchecked to Instrumental; a selected black button maps
            // to Black, otherwise Artist. The changes are applied before the panel is dismissed.
            saveButton.SetClickAction(()  =>
            {
                applyVideoChangesAction?.Invoke(leadVocalToggle.Toggle.Checked ? KaraokeMixType.Regular : KaraokeMixType.Instrumental, lyricsOnBlackRadioButton.IsSelected ? KaraokeThemeType.Black : KaraokeThemeType.Artist);
                dismissAction?.Invoke();
            }, true);

            bottomContainer.AddChild(saveButton);

            return mainContainer;
        }

        /// <summary>
        /// Builds a wrap-content menu: an optional subscribe bar, the song header, then the item
        /// rows stacked in order.
        /// </summary>
        public IUIElement CreateSongContextualMenu(IList<PopupMenuItem> popupMenuItems, KaraokeSong song, Action subscribeNowAction, Action dismissAction)
        {
            ISongContextualMenuColors colors = SongContextualMenuColors.GetInstance();
            var menuContainer = new UIElementStackContainer
            {
                WidthMode = SizeMode.Fill,
                HeightMode = SizeMode.WrapContent,
                Orientation = Orientation.Vertical,
                BackgroundColor = colors.Background
            };

            // The subscribe bar appears only when subscribeNowAction is given. Its handler calls
            // dismissAction without a null check, so a caller passing subscribeNowAction must also
            // pass a non-null dismissAction.
            if (subscribeNowAction != null)
            {
                var subscribeButton = CreateSubscribeButton();
                subscribeButton.SetClickAction(()   =>
                {
                    dismissAction.Invoke();
                    subscribeNowAction.Invoke();
                }, true);

                var subscribeContainer = new UIElementAbsoluteContainer
                {
                    HeightMode = SizeMode.WrapContent,
                    WidthMode = SizeMode.Fill,
                    BackgroundColor = colors.SubscribeContainerBackground
                };

                subscribeContainer.AddChild(subscribeButton);
                menuContainer.AddChild(subscribeContainer);
            }

            // A missing subscribe action is passed as subscribed, which drives the icon choice in
            // CreateSongHeader.
            IUIElement header = CreateSongHeader(song, subscribeNowAction == null);
            menuContainer.AddChild(header);

            // The padded outer container holds the vertical stack of rows; the stack adds the top
            // offset.
            var menuOptionsContainer = new UIElementAbsoluteContainer
            {
                WidthMode = SizeMode.Fill,
                HeightMode = SizeMode.WrapContent,
                PaddingLeft = MENU_ELEMENT_LEFT_MARGIN,
                PaddingRight = ELEMENT_VERTICAL_SPACING,
                MarginBottom = ELEMENT_VERTICAL_SPACING
            };

            var menuView = new UIElementStackContainer
            {
                WidthMode = SizeMode.Fill,
                HeightMode = SizeMode.WrapContent,
                Orientation = Orientation.Vertical,
                MarginTop = MENU_OPTIONS_TOP_OFFSET
            };

            foreach (var popupMenuItem in popupMenuItems)
            {
                ImageTextButtonElement view = CreateMenuItemView(popupMenuItem, dismissAction);
                menuView.AddChild(view);
            }

            menuOptionsContainer.AddChild(menuView);

            menuContainer.AddChild(menuOptionsContainer);

            return menuContainer;
        }

        /// <summary>
        /// Full-screen form of the song menu: the same subscribe bar and header, the rows laid out
        /// in a constraint chain, and a cancel row on every device.
        /// </summary>
        public IUIElement CreateSongFullScreenMenu(IList<PopupMenuItem> popupMenuItems, KaraokeSong song, Action subscribeNowAction, Action dismissAction)
        {
            ISongContextualMenuColors colors = SongContextualMenuColors.GetInstance();
            var isSk = AppType.Brand == AppBrand.KaraokeOnDemand;
            var mainContainer = new UIElementStackContainer
            {
                WidthMode = SizeMode.Fill,
                HeightMode = SizeMode.Fill,
                Orientation = Orientation.Vertical,
                BackgroundColor = colors.FullScreenBackground
            };

            mainContainer.SetClickAction(()  =>
            {
                // NA - Prevent closing the menu when clicking inside
            }, true);

            if (subscribeNowAction != null)
            {
                var subscribeButton = CreateSubscribeButton();
                subscribeButton.SetClickAction(()  =>
                {
                    dismissAction.Invoke();
                    subscribeNowAction.Invoke();
                }, true);

                var subscribeContainer = new UIElementAbsoluteContainer
                {
                    HeightMode = SizeMode.WrapContent,
                    WidthMode = SizeMode.Fill,
                    BackgroundColor = colors.SubscribeContainerBackground
                };

                subscribeContainer.AddChild(subscribeButton);
                mainContainer.AddChild(subscribeContainer);
            }

            IUIElement header = CreateSongHeader(song, subscribeNowAction == null);
            mainContainer.AddChild(header);

            // HeightMode starts at the enum default; its height comes from the size relation set
            // at the end.
            var menuOptionsContainer = new UIElementAbsoluteContainer
            {
                WidthMode = SizeMode.Fill,
                HeightMode = default(SizeMode),
                PaddingLeft = MENU_ELEMENT_LEFT_MARGIN,
                PaddingRight = ELEMENT_VERTICAL_SPACING,
                MarginBottom = ELEMENT_VERTICAL_SPACING
            };

            // The chain container fills the options container so the chain can spread or center
            // inside it.
            var dividerContainer = new ConstraintContainer
            {
                WidthMode = SizeMode.Fill,
                HeightMode = SizeMode.Fill,
                MarginTop = MENU_OPTIONS_TOP_OFFSET
            };

            var elementViews = new List<IUIElement>();

            foreach (var popupMenuItem in popupMenuItems)
            {
                var view = CreateMenuItemView(popupMenuItem, dismissAction);
                dividerContainer.AddChild(view);
                elementViews.Add(view);
            }

            var topView = new UIElement
            {
                Height = 1
            };
            var bottomView = new UIElement
            {
                Height = 1
            };

            dividerContainer.AddChild(topView);
            dividerContainer.AddChild(bottomView);
            elementViews.Add(topView);
            elementViews.Add(bottomView);

            // Here only the brand chooses Spread; unlike the party mix menu, tablets do not force
            // it.
            var middleIndicatorChain = new ChainElement
            {
                WidthMode = SizeMode.Fill,
                HeightMode = SizeMode.Fill,
                ChainSpread = isSk ? ChainSpread.Spread : ChainSpread.Center,
                Orientation = Orientation.Vertical
            };

            dividerContainer.AddChild(middleIndicatorChain);

            // As in the party mix menu, cloning follows the adding of every chain member and the
            // chain element.
            var viewConstraints = new SCConstraintSet();
            viewConstraints.Clone(dividerContainer);
            viewConstraints.CreateChain(middleIndicatorChain, elementViews.ToArray(), null);
            viewConstraints.ApplyTo(dividerContainer);

            menuOptionsContainer.AddChild(dividerContainer);

            mainContainer.AddChild(menuOptionsContainer);

            // The cancel row is added before the size relation below, so the options area takes
            // its space above it.
            mainContainer.AddChild(CreateCancelView(dismissAction));

            // Ties the options container's size to the bottom of the main container, as the party
            // mix menu does on phones.
            mainContainer.AddSizeRelation(menuOptionsContainer, null, SpacingRelation.Bottom);

            return mainContainer;
        }

        //============
        // Private
        // ===========

        private static ImageTextButtonElement CreateCancelView(Action dismissAction)
        {
            // The cancel row uses the generic menu colors for every menu that adds it.
            IGenericContextualMenuColors colors = GenericContextualMenuColors.GetInstance();
            // The brand flag picks the cancel image, the font, left or centered placement and the
            // left margin.
            var isSk = AppType.Brand == AppBrand.KaraokeOnDemand;
            var cancelTextView = new ImageTextButtonElement
            {
                WidthMode = SizeMode.WrapContent,
                Height = MENU_ELEMENT_HEIGHT,
                Image = isSk ? Images.ContextualIconsCancel : Images.ContextualIconsCancelSk,
                Text = Resources.Strings.CancelLabel,
                TextAlignment = Style.Interface.TextAlignment.Center,
                Font = (isSk ? NORMAL : SEMIBOLD).WithSize(MENU_ELEMENT_FONT_SIZE),
                PaddingImageText = ELEMENT_HORIZONTAL_SPACING,
                HorizontalLayoutGravity = isSk ? LayoutGravity.Start : LayoutGravity.Center,
                MarginLeft = isSk ? MENU_ELEMENT_LEFT_MARGIN : 0,
                BorderWidth = 0,
                MarginBottom = BOTTOM_PADDING,
            };

            cancelTextView.SetBackgroundColorForState(colors.CancelButtonBackgroundNormal, ControlElementState.Enabled);
            cancelTextView.SetBackgroundColorForState(colors.CancelButtonBackgroundPressed, ControlElementState.Pressed);
            cancelTextView.SetTextColorForState(colors.CancelButtonTextNormal, ControlElementState.Enabled);
            cancelTextView.SetTextColorForState(colors.CancelButtonTextPressed, ControlElementState.Pressed);

            // Cancel only dismisses; it runs no other action.
            cancelTextView.SetClickAction(()  =>
            {
                dismissAction?.Invoke();
            }, true);

            return cancelTextView;
        }

        /// <summary>
        /// Builds one tappable row from a PopupMenuItem, shared by every list-style menu here. The
        /// row shows the item's text, plus an image when one exists for the item's type.
        /// </summary>
        private static ImageTextButtonElement CreateMenuItemView(PopupMenuItem item, Action dismissAction)
        {
            var isSk = AppType.Brand == AppBrand.KaraokeOnDemand;
            IGenericContextualMenuColors colors = GenericContextualMenuColors.GetInstance();
            var menuItemView = new ImageTextButtonElement
            {
                WidthMode = SizeMode.Fill,
                Height = MENU_ELEMENT_HEIGHT,
                Text = item.Text,
                TextAlignment = Style.Interface.TextAlignment.Center,
                Font = (isSk ? NORMAL : ITALIC_BLACK).WithSize(MENU_ELEMENT_FONT_SIZE),
                PaddingImageText = ELEMENT_HORIZONTAL_SPACING,
                HorizontalLayoutGravity = LayoutGravity.Start,
                BorderWidth = 0
            };

            // The item's numeric type is cast to ContextMenuItemType to look up its image; with no
            // image found the row shows text only.
            string itemImage = ResourceManager.GetContextualMenuImage((ContextMenuItemType)item.MenuItemType);
            if (itemImage != null)
            {
                menuItemView.Image = itemImage;
            }

            menuItemView.SetBackgroundColorForState(colors.MenuItemButtonBackgroundNormal, ControlElementState.Enabled);
            menuItemView.SetBackgroundColorForState(colors.MenuItemButtonBackgroundPressed, ControlElementState.Pressed);
            menuItemView.SetTextColorForState(colors.MenuItemButtonTextNormal, ControlElementState.Enabled);
            menuItemView.SetTextColorForState(colors.MenuItemButtonTextPressed, ControlElementState.Pressed);

            // The menu is dismissed before the item's action runs, so an action that opens another
            // view does so after this menu is closed.
            menuItemView.SetClickAction(()  =>
            {
                dismissAction?.Invoke();
                item.ExecuteAction();
            }, true);

            return menuItemView;
        }

        /// <summary>
        /// Header for the party mix menu: the upper-cased mix name at the start and the mix image
        /// aligned to the end, over the header color.
        /// </summary>
        private static IUIElement CreatePartyMixHeader(KaraokePartyMix partyMix)
        {
            var isSk = AppType.Brand == AppBrand.KaraokeOnDemand;
            IPartyMixContextualMenuColors colors = PartyMixContextualMenuColors.GetInstance();
            var headerContainer = new UIElementAbsoluteContainer
            {
                WidthMode = SizeMode.Fill,
                HeightMode = SizeMode.WrapContent,
                PaddingLeft = MENU_ELEMENT_LEFT_MARGIN,
                BackgroundColor = colors.HeaderBackground
            };

            // The title takes 60% of the header width and wraps to at most two lines; its margin
            // and font depend on the brand.
            var titleText = new TextElement
            {
                Text = partyMix.Name.ToUpper(),
                WidthPercent = 0.6f,
                HeightMode = SizeMode.WrapContent,
                MarginLeft = isSk ? ELEMENT_HORIZONTAL_SPACING : 8,
                VerticalLayoutGravity = LayoutGravity.Center,
                TextAlignment = Style.Interface.TextAlignment.Center,
                Font = isSk ? BOLD.WithSize(ALBUM_SONG_NAME_FONT_SIZE) : ITALIC_BLACK.WithSize(24),
                Lines = 2,
                LineBreak = LineBreak.WordWrap,
                TextColor = colors.HeaderText
            };

            headerContainer.AddChild(titleText);

            // Without a header image URL the image element is left empty but still keeps the large
            // cover height.
            var headerImage = partyMix.HeaderImage == null ? null : Cyrodor.UI.Core.API.UIElement.Image.FromUrl(partyMix.HeaderImage);
            var coverImage = new ImageElement
            {
                Height = ALBUM_COVER_SIZE_LARGE,
                ContentMode = ContentMode.AspectFit,
                Image = headerImage,
                HorizontalLayoutGravity = LayoutGravity.End
            };

            headerContainer.AddChild(coverImage);

            return headerContainer;
        }

        /// <summary>
        /// Song header: cover on the left, then the name, the in-the-style-of line and the artist,
        /// with an optional badge over the top-left corner. isSubscribed feeds only the badge
        /// choice.
        /// </summary>
        private static IUIElement CreateSongHeader(KaraokeSong song, bool isSubscribed)
        {
            ISongContextualMenuColors colors = SongContextualMenuColors.GetInstance();
            var isSk = AppType.Brand == AppBrand.KaraokeOnDemand;
            var headerContainer = new UIElementAbsoluteContainer
            {
                WidthMode = SizeMode.Fill,
                HeightMode = SizeMode.WrapContent
            };

            var songInfoContainer = new UIElementStackContainer
            {
                WidthMode = SizeMode.Fill,
                HeightMode = SizeMode.WrapContent,
                Orientation = Orientation.Horizontal,
                PaddingTop = isSk ? ALBUM_INFOS_PADDING : 0,
                PaddingBottom = isSk ? ALBUM_INFOS_PADDING : 0,
                PaddingLeft = isSk ? ALBUM_INFOS_PADDING : 0,
                PaddingRight = isSk ? ALBUM_INFOS_PADDING : 0,
                MarginBottom = ELEMENT_VERTICAL_SPACING,
                BackgroundColor = colors.HeaderBackground
            };

            headerContainer.AddChild(songInfoContainer);

            // SongIconTypeHelper maps subscription state and asset access to a badge; None adds
            // nothing. The badge is a child of the outer absolute container, so it overlays the
            // info row.
            var songIconType = SongIconTypeHelper.GetIconType(isSubscribed, song.AssetAccess);

            if (songIconType != SongIconType.None)
            {
                headerContainer.AddChild(CreateSongTypeIcon(songIconType));
            }

            // The KaraokeOnDemand brand uses the small cover URL at 75 units, other brands the
            // medium one at 125; a missing URL leaves the image element empty.
            var coverImage = isSk
                ? (song.CoverSmall == null ? null : Cyrodor.UI.Core.API.UIElement.Image.FromUrl(song.CoverSmall))
                : (song.CoverMedium == null ? null : Cyrodor.UI.Core.API.UIElement.Image.FromUrl(song.CoverMedium));
            var songCoverView = new ImageElement
            {
                Height = isSk ? ALBUM_COVER_SIZE : ALBUM_COVER_SIZE_LARGE,
                Width = isSk ? ALBUM_COVER_SIZE : ALBUM_COVER_SIZE_LARGE,
                ContentMode = ContentMode.AspectFit,
                Image = coverImage
            };

            songInfoContainer.AddChild(songCoverView);

            var songNameContainer = new UIElementStackContainer
            {
                HeightMode = SizeMode.WrapContent,
                Orientation = Orientation.Vertical,
                MarginLeft = 16,
                VerticalLayoutGravity = LayoutGravity.Center
            };

            songInfoContainer.AddChild(songNameContainer);

            var songNameText = new TextElement
            {
                Text = song.Name.ToUpper(),
                WidthMode = SizeMode.Fill,
                TextAlignment = Style.Interface.TextAlignment.Center,
                Font = BOLD.WithSize(ALBUM_SONG_NAME_FONT_SIZE),
                Lines = 2,
                LineBreak = LineBreak.WordWrap,
                TextColor = colors.HeaderSongNameText
            };

            songNameContainer.AddChild(songNameText);

            // The in-the-style-of line sits between the song name and the artist name.
            songNameContainer.AddChild(new TextElement
            {
                Font = NORMAL.WithSize(ALBUM_IN_THE_STYLE_OF_FONT_SIZE),
                TextColor = colors.HeaderInTheStyleOfText,
                WidthMode = SizeMode.Fill,
                TextAlignment = Style.Interface.TextAlignment.Center,
                Text = Resources.Strings.InTheStyleOf
            });

            var artistNameText = new TextElement
            {
                Text = song.ArtistDisplay,
                Font = SEMIBOLD.WithSize(ALBUM_ARTIST_NAME_FONT_SIZE),
                WidthMode = SizeMode.Fill,
                TextAlignment = Style.Interface.TextAlignment.Center,
                Lines = 1,
                LineBreak = LineBreak.WordWrap,
                TextColor = colors.HeaderArtistText
            };

            songNameContainer.AddChild(artistNameText);

            // Size relation of the name column to the bottom of the info row, set after all three
            // texts are added.
            songInfoContainer.AddSizeRelation(songNameContainer, null, SpacingRelation.Bottom);

            return headerContainer;
        }

        /// <summary>
        /// Returns a badge image element for a song icon type. Free picks a large or normal image
        /// by device; Sample uses one image; both pick their image set by comparing the brand with
        /// the enum default.
        /// </summary>
        private static IImageElement CreateSongTypeIcon(SongIconType songIconType)
        {
            var iconImageView = new ImageElement
            {
                WidthMode = SizeMode.WrapContent,
                HeightMode = SizeMode.WrapContent,
                ContentMode = ContentMode.AspectFit,
                MarginLeft = 5,
                MarginTop = 5,
                VerticalLayoutGravity = LayoutGravity.Start,
                HorizontalLayoutGravity = LayoutGravity.Start
            };

            // Any value other than Free or Sample leaves the image unset; CreateSongHeader does
            // not call this for None.
            switch (songIconType)
            {
                case SongIconType.Free:
                    iconImageView.Image = AppType.Brand == default(AppBrand)
                        ? Cyrodor.UI.Core.API.UIElement.Image.FromResource(DeviceUtils.IsTablet ? Images.FreeSongLargeSk : Images.FreeSongSk)
                        : Cyrodor.UI.Core.API.UIElement.Image.FromResource(DeviceUtils.IsTablet ? Images.FreeSongLarge : Images.FreeSong);
                    break;
                case SongIconType.Sample:
                    iconImageView.Image = Cyrodor.UI.Core.API.UIElement.Image.FromResource(AppType.Brand == default(AppBrand) ? Images.SampleIconSk : Images.SampleIcon);
                    break;
            }

            return iconImageView;
        }

        /// <summary>
        /// Returns a new gradient button on each call with no click action; both song menus attach
        /// their own handler. The KaraokeOnDemand brand uses its own label, other brands an
        /// upper-cased one.
        /// </summary>
        private static UIElement CreateSubscribeButton()
        {
            var isSk = AppType.Brand == AppBrand.KaraokeOnDemand;

            return new ButtonElement(ButtonStyle.GradientBackground)
            {
                WidthMode = SizeMode.WrapPercent,
                WidthPercent = SUBSCRIBE_BUTTON_WIDTH_PERCENT,
                MarginTop = ELEMENT_VERTICAL_SPACING,
                MarginBottom = ELEMENT_VERTICAL_SPACING,
                Text = isSk ? Resources.Strings.SubscribeNowButtonText : Resources.Strings.SubscribeNow.ToUpper(),
                VerticalLayoutGravity = LayoutGravity.Center
            };
        }

        /// <summary>
        /// Fills the lead vocal pattern with the given value using the invariant culture, then
        /// passes that value as the part to draw in the attributed color and font.
        /// </summary>
        private static AttributedText SetLeadVocalAttributedText(IPlayerContextualMenuColors colors, ITextElement textElement, string textValue)
        {
            return textElement.MakeAttributedText(string.Format(CultureInfo.InvariantCulture, Resources.Strings.LeadVocal, textValue), new string[] { textValue },
                   new TextAttributes { TextColor = colors.LeadVocalToggleAttributedText, Font = NORMAL.WithSize(FontDimensions.MEDIUM_FONT_SIZE) });
        }
    }
}

/*
 * Builds the UI element trees for the app's contextual popup menus: a generic list, a party-mix
 * play menu, a player video-settings panel, and inline and full-screen song menus. Each public
 * builder gets a singleton colour set for its menu type. It then stacks containers, a header and
 * one button per PopupMenuItem, and returns the root element for the caller to present. Private
 * static helpers shared by the builders create the menu-item buttons, cancel rows, headers,
 * song-type icons and subscribe button. Brand checks on AppType.Brand and the tablet flag from
 * DeviceUtils switch images, fonts, margins and sizing modes. No state is kept between calls, so
 * each call builds a fresh tree.
 */
namespace SyviRen.Core.Popup {
    using Communication.Galaxie;
    using Communication.Galaxie.Model;
    using SyviRen.Core.Component;
    using SyviRen.Core.Constants;
    using SyviRen.Core.Features;
    using SyviRen.Core.Player;
    using SyviRen.Core.Resources;
    using SyviRen.Core.Settings;
    using SyviRen.Core.Values;
    using SyviRen.Core.Values.ColorGetters.Component;
    using Cyrodor.UI.Core.API.Utils;
    using Cyrodor.UI.Core.API.Extension;
    using Cyrodor.UI.Core.API.Menu;
    using Cyrodor.UI.Core.API.Property.Interface;
    using Cyrodor.UI.Core.API.UIElement;
    using Cyrodor.UI.Core.API.Component;
    using Cyrodor.UI.Core.API.UIElement.Container;
    using Cyrodor.UI.Core.API.Style.Interface;
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using Cyrodor.UI.Core.API.UIElement.Component;
    using Image = Cyrodor.UI.Core.API.UIElement.Image;

    /// <summary>
    /// Stateless builder: every method reads only its arguments, the constants below and global
    /// services such as AppType, DeviceUtils, FeatureService and the colour singletons, so one
    /// instance can serve any number of menus.
    /// </summary>
    public class ContextualMenuViewBuilder : IContextualMenuViewBuilder {

        /// <summary>
        /// Layout sizes shared by the builders. MENU_ELEMENT_HEIGHT and BOTTOM_PADDING also feed
        /// the screen-based height calculation in CreatePlayerContextualMenu.
        /// </summary>
        private const int ALBUM_ARTIST_NAME_FONT_SIZE = 14;
        private const int ALBUM_COVER_SIZE = 75;
        private const int ALBUM_COVER_SIZE_LARGE = 125;
        private const int ALBUM_IN_THE_STYLE_OF_FONT_SIZE = 10;
        private const int ALBUM_INFOS_PADDING = 25;
        private const int ALBUM_SONG_NAME_FONT_SIZE = 16;
        private const int BOTTOM_PADDING = 20;
        private const int ELEMENT_HORIZONTAL_SPACING = 16;
        private const int ELEMENT_VERTICAL_SPACING = 15;
        private const int MENU_ELEMENT_FONT_SIZE = 18;
        private const int MENU_ELEMENT_HEIGHT = 60;
        private const int MENU_ELEMENT_LEFT_MARGIN = 32;
        private const int MENU_OPTIONS_TOP_OFFSET = 10;
        private const int PADDING_SIDE = 20;
        private const int SAMPLE_ICON_RIGHT_MARGIN = 15;
        private const int SONG_QUEUE_LIST_STATE_FONT_SIZE = 16;
        private const float SUBSCRIBE_BUTTON_WIDTH_PERCENT = 0.65f;
        /// <summary>
        /// Produces a vertical stack with one button per item, in list order. An empty list yields
        /// an empty background-coloured container.
        /// </summary>
        public IUIElement CreateGenericContextualMenu(IList<PopupMenuItem> popupMenuItems, Action dismissAction) {
            IGenericContextualMenuColors colors = GenericContextualMenuColors.GetInstance();

            var genericPopupContainer = new UIElementStackContainer(){
                WidthMode = SizeMode.MatchParent,
                HeightMode = SizeMode.Wrap,
                Orientation = Orientation.Vertical,
                BackgroundColor = colors.Background
            };

            // Each item button dismisses the popup before running the item's own action; the order
            // is set in CreateMenuItemView.
            foreach (PopupMenuItem item in popupMenuItems) {
                ImageTextButtonElement menuItemView = CreateMenuItemView(item, dismissAction);
                genericPopupContainer.AddChild(menuItemView);
            }

            // On phones the stack gets VerticalLayoutGravity End. Tablets keep the container's
            // default gravity.
            if (!DeviceUtils.IsTablet) {
                genericPopupContainer.VerticalLayoutGravity = LayoutGravity.End;
            }

            return genericPopupContainer;
        }

        /// <summary>
        /// Stacks the party-mix header, a song-queue status line, the item buttons and, on phones
        /// only, a cancel row. The status line's text and colour depend on how many free queue
        /// slots remain compared with the mix's song count.
        /// </summary>
        public IUIElement CreatePartyMixPlayMenu(IList<PopupMenuItem> popupMenuItems, KaraokePartyMix partyMixItem, ISongQueue songQueue, Action dismissAction) {
            IPartyMixContextualMenuColors colors = PartyMixContextualMenuColors.GetInstance();

            var mainContainer = new UIElementStackContainer(){
                WidthMode = SizeMode.MatchParent,
                HeightMode = DeviceUtils.IsTablet ? SizeMode.Wrap : SizeMode.MatchParent,
                Orientation = Orientation.Vertical,
                BackgroundColor = colors.Background
            };

            // A tap on the outer container calls dismissAction. The null-conditional call makes a
            // null dismissAction a no-op here.
            mainContainer.SetClickAction(() => {
                dismissAction?.Invoke();
            }, true);

            IUIElement playMenuHeaderView = CreatePartyMixHeader(partyMixItem);
            mainContainer.AddChild(playMenuHeaderView);

            // Starts with the default text colour. The branches below replace the text and may
            // recolour it or switch to attributed text.
            var songQueueTextElement = new TextElement(){
                WidthMode = SizeMode.MatchParent,
                HeightMode = SizeMode.Wrap,
                PaddingTop = ELEMENT_VERTICAL_SPACING,
                PaddingBottom = ELEMENT_VERTICAL_SPACING,
                Font = Fonts.BOLD.WithSize(SONG_QUEUE_LIST_STATE_FONT_SIZE),
                TextAlignment = TextAlignment.Left + MENU_ELEMENT_LEFT_MARGIN,
                TextColor = colors.SongQueueStateDefaultText,
                BackgroundColor = colors.SongQueueBackground
            };
            mainContainer.AddChild(songQueueTextElement);
            // Worked example: with MaxSongs 10 and 7 queued songs, 3 slots are free. A 5-song mix
            // gives remainingFreeSlots true, because 5 > 3. A 2-song mix gives false.
            int songQueueCount = songQueue.MaxSongs;
            int currentSongQueueCount = songQueue.Songs.Count;
            int availableSongQueueFreeSlots = songQueueCount - currentSongQueueCount;
            bool remainingFreeSlots = partyMixItem.SongList.Count > availableSongQueueFreeSlots;
            // The queue counts as full only when exactly zero slots remain.
            bool isSongQueueFull = availableSongQueueFreeSlots == 0;

            if (isSongQueueFull) {
                // Full-queue case: a fixed uppercase message in the full-state colour, with no
                // counts shown.
                songQueueTextElement.Text = Strings.SongQueueIsFull.ToUpper();
                songQueueTextElement.TextColor = colors.SongQueueStateFullText;
            } else {
                // The uppercase template is the visible text. The second, unuppercased template is
                // formatted with the same two numbers and becomes the substring passed for
                // highlighting.
                var songQueueTextRawValue = string.Format(Strings.CurrentSongQueueCount.ToUpper(), songQueue.Songs.Count, songQueue.MaxSongs);
                var songQueueTextAttributedValue = string.Format(Strings.CurrentSongQueueCountAttributedText, songQueue.Songs.Count, songQueue.MaxSongs);

                // When the mix holds more songs than fit, the count fragment is styled with the
                // attributed colour and bold font. Otherwise the plain formatted text is shown in
                // the default colour.
                if (remainingFreeSlots) {
                    songQueueTextElement.AttributedText = songQueueTextElement.MakeAttributedText(songQueueTextRawValue, new string[]{songQueueTextAttributedValue }, new TextAttributes(){
                        Font = Fonts.BOLD.WithSize(SONG_QUEUE_LIST_STATE_FONT_SIZE),
                        TextColor = colors.SongQueueStateAttributedText
                    });
                } else {
                    songQueueTextElement.Text = songQueueTextRawValue;
                }
            }
            
            // Holds the menu item buttons. Its height mode is set again after the loop, depending
            // on device type.
            var partyMixMenuContainer = new UIElementStackContainer(){
                WidthMode = SizeMode.MatchParent,
                HeightMode = SizeMode.Wrap,
                Orientation = Orientation.Vertical,
                MarginTop = MENU_OPTIONS_TOP_OFFSET,
                PaddingLeft = MENU_ELEMENT_LEFT_MARGIN,
                PaddingRight = 15,
                MarginBottom = 15
            };

            foreach (PopupMenuItem item in popupMenuItems) {
                ImageTextButtonElement menuItemView = CreateMenuItemView(item, dismissAction);
                partyMixMenuContainer.AddChild(menuItemView);
            }

            mainContainer.AddChild(partyMixMenuContainer);

            // Tablets wrap the options to their content. Phones stretch the options container and
            // add a cancel row below it.
            if (DeviceUtils.IsTablet) {
                partyMixMenuContainer.HeightMode = SizeMode.Wrap;
            } else {
                partyMixMenuContainer.HeightMode = SizeMode.MatchParent;

                IUIElement cancelMenu = CreateCancelView(dismissAction);
                mainContainer.AddChild(cancelMenu);

                // Called after the cancel row is added, so both the options container and the
                // cancel row are already children of mainContainer when the EqualSpacing relation
                // is registered.
                mainContainer.AddSizeRelation(partyMixMenuContainer, null, SpacingRelation.EqualSpacing);
            }

            return mainContainer;
        }
        
        /// <summary>
        /// Builds the karaoke player settings panel: a lead-vocal toggle and a two-option
        /// song-display radio group, with Cancel and Save buttons. Save reports the chosen mix and
        /// theme through applyVideoChangesAction. When a feature flag restricts a control, it shows
        /// the paid-feature popup instead.
        /// </summary>
        public IUIElement CreatePlayerContextualMenu(KaraokeMixType mixType, KaraokeThemeType themeType, Action<KaraokeMixType, KaraokeThemeType> applyVideoChangesAction, Action dismissAction, ILimitedFeaturePopup limitedFeaturePopup) {
            IPlayerContextualMenuColors colors = PlayerContextualMenuColors.GetInstance();


            var mainContainer = new UIElementAbsoluteContainer(){
                WidthMode = SizeMode.MatchParent,
                HeightMode = DeviceUtils.IsTablet ? SizeMode.Wrap : SizeMode.MatchParent,
                BackgroundColor = colors.Background
            };
            // Taps that reach the full-screen outer container dismiss the panel.
            mainContainer.SetClickAction(() => {
                dismissAction?.Invoke();
            }, true);

            // Margins Padding Height
            int screenShorterSide = DefaultStyles.ScreenShorterSide;
            // Row heights come from the screen's shorter side. Example: with a shorter side of
            // 720, (720 − 60 − 20) / 4 = 160 for the header and lead-vocal rows, elementHeight =
            // 320, and each radio row is 320 / 3 = 106 after integer division. Tablets use fixed
            // heights instead (80, and MENU_ELEMENT_HEIGHT for the radio rows).
            int headerMarginHeight = (screenShorterSide - MENU_ELEMENT_HEIGHT - BOTTOM_PADDING) / 4;
            int elementHeight = headerMarginHeight * 2;
            int radioButtonHeight = elementHeight / 3;

            var innerContainer = new UIElementStackContainer(){
                WidthMode = SizeMode.MatchParent,
                HeightMode = SizeMode.Wrap,
                VerticalLayoutGravity = LayoutGravity.End,
                Orientation = Orientation.Vertical,
                BackgroundColor = colors.SubBackground
            };
            // The panel gets its own empty click action, while the surrounding mainContainer's
            // click action dismisses the menu.
            innerContainer.SetClickAction(() => { }, true);
            mainContainer.AddChild(innerContainer);
            
            var headerBackground = new UIElementAbsoluteContainer(){
                WidthMode = SizeMode.MatchParent,
                Height = DeviceUtils.IsTablet ? 80 : headerMarginHeight,
                BackgroundColor = colors.HeaderBackground
            };            
            innerContainer.AddChild(headerBackground);

            var headerText = new TextElement(){
                WidthMode = SizeMode.MatchParent,
                HeightMode = SizeMode.Wrap,
                VerticalLayoutGravity = LayoutGravity.Center,
                PaddingLeft = PADDING_SIDE,
                PaddingRight = PADDING_SIDE,
                Text = Strings.KaraokePlayerSettings,
                TextColor = colors.HeaderTitleText,
                TextAlignment = Cyrodor.UI.Core.API.Style.Interface.TextAlignment.Center,
                Font = Fonts.BOLD.WithSize(FontDimensions.XLARGE_FONT_SIZE)
            };
            headerBackground.AddChild(headerText);

            var leadVocalBackground = new UIElementAbsoluteContainer(){
                WidthMode = SizeMode.MatchParent,
                Height = DeviceUtils.IsTablet ? 80 : headerMarginHeight,
                BackgroundColor = colors.LeadVocalBackground
            };
            innerContainer.AddChild(leadVocalBackground);

            // The description part is hidden with Visibility.Gone, so the row shows only the title
            // and the switch.
            var leadVocalToggle = new ToggleDescriptionComponent(){
                WidthMode = SizeMode.MatchParent,
                HeightMode = SizeMode.MatchParent,
                PaddingLeft = PADDING_SIDE,
                VerticalLayoutGravity = LayoutGravity.Center,
                Title = { 
                    TextColor = colors.LeadVocalToggleText,
                    Font = Fonts.NORMAL.WithSize(FontDimensions.MEDIUM_FONT_SIZE),
                    TextAlignment = Cyrodor.UI.Core.API.Style.Interface.TextAlignment.Center
                },
                Description = {
                    Visibility = Visibility.Gone
                },
                Toggle = {
                    TrackColor = colors.LeadVocalToggleTrack,
                    ThumbColor = colors.LeadVocalToggleThumb,
                    TrackOffColor = colors.LeadVocalToggleTrackOff,
                    PaddingRight = PADDING_SIDE
                }
            };

            // With LeadVocalUnavailable, the toggle is pinned off. Any change snaps it back to
            // false and opens the paid-feature popup for lead vocals, which receives
            // dismissAction. The title stays on the Off text.
            if (FeatureService.Service.HasFeature(Feature.LeadVocalUnavailable)) {
                leadVocalToggle.Title.AttributedText = SetLeadVocalAttributedText(colors, leadVocalToggle.Title, Strings.Off);
                
                leadVocalToggle.Toggle.Checked = false;
                leadVocalToggle.Toggle.OnChange += (bool isChecked) => {
                    leadVocalToggle.Toggle.Checked = false;

                    limitedFeaturePopup.ShowPaidFeaturePopup(LimitedPaidFeatureType.LeadVocals, dismissAction);
                };
            } else {
                // The handler is attached before the initial Checked value is assigned, so the
                // title text follows every later change.
                leadVocalToggle.Toggle.OnChange += (bool isChecked) => {
                    string textValue = isChecked ? Strings.On : Strings.Off;
                    leadVocalToggle.Title.AttributedText = SetLeadVocalAttributedText(colors, leadVocalToggle.Title, textValue);
                };
                
                // Every mix type except AMix starts the toggle checked. Save maps checked back to
                // CMix and unchecked to AMix, so a non-AMix value other than CMix is saved as
                // CMix.
                leadVocalToggle.Toggle.Checked = mixType != KaraokeMixType.AMix;
                // The handler is invoked directly with the current value so the title shows the
                // attributed On/Off text from the start.
                leadVocalToggle.Toggle.OnChange(leadVocalToggle.Toggle.Checked);
            }

            leadVocalBackground.AddChild(leadVocalToggle);

            // A 1-unit high full-width line separates the lead-vocal row from the song-display
            // section.
            var separatorLine = new UIElement(){
                WidthMode = SizeMode.MatchParent,
                Height = 1,
                BackgroundColor = colors.SeparatorLine
            };
            innerContainer.AddChild(separatorLine);

            var songDisplayText = new TextElement(){
                WidthMode = SizeMode.MatchParent,
                Height = DeviceUtils.IsTablet ? MENU_ELEMENT_HEIGHT : radioButtonHeight,
                PaddingLeft = PADDING_SIDE,
                PaddingRight = PADDING_SIDE,
                PaddingTop = ALBUM_INFOS_PADDING,
                Text = Strings.SongDisplay,
                TextColor = colors.SongDisplayText,
                TextAlignment = Cyrodor.UI.Core.API.Style.Interface.TextAlignment.Center,
                Font = Fonts.BOLD.WithSize(FontDimensions.MEDIUM_FONT_SIZE)
            };
            innerContainer.AddChild(songDisplayText);

            var lyricsOnBlackRadioButton = new RadioButton(){
                WidthMode = SizeMode.MatchParent,
                Height = DeviceUtils.IsTablet ? MENU_ELEMENT_HEIGHT : radioButtonHeight,
                PaddingLeft = PADDING_SIDE,
                PaddingRight = PADDING_SIDE
            };
            lyricsOnBlackRadioButton.CreateView(Strings.LyricsOnBlack);
            innerContainer.AddChild(lyricsOnBlackRadioButton);


            var videoBackgroundRadioButton = new RadioButton(){
                WidthMode = SizeMode.MatchParent,
                Height = DeviceUtils.IsTablet ? MENU_ELEMENT_HEIGHT : radioButtonHeight,
                PaddingLeft = PADDING_SIDE,
                PaddingRight = PADDING_SIDE
            };
            videoBackgroundRadioButton.CreateView(Strings.VideoBackground);
            innerContainer.AddChild(videoBackgroundRadioButton);

            // Grouping the two buttons lets the group track which one is selected. Save reads
            // lyricsOnBlackRadioButton.IsSelected to choose the theme.
            var radioButtonGroup = new RadioButtonGroup();
            radioButtonGroup.CreateGroup(new RadioButton[] {
                lyricsOnBlackRadioButton,
                videoBackgroundRadioButton
            });
            
            // With VideoBackgroundDisabled, the video option is preselected whatever themeType
            // says. Tapping the lyrics-on-black option opens the paid-feature popup for video
            // background.
            if (FeatureService.Service.HasFeature(Feature.VideoBackgroundDisabled)) {
                radioButtonGroup.SelectButton(videoBackgroundRadioButton);

                lyricsOnBlackRadioButton.SetClickAction(() => {
                    limitedFeaturePopup.ShowPaidFeaturePopup(LimitedPaidFeatureType.VideoBackground, dismissAction);
                }, true);
            } else {
                // Only KaraokeThemeType.Black selects lyrics-on-black. Every other theme value
                // preselects the video background option.
                radioButtonGroup.SelectButton(themeType == KaraokeThemeType.Black ? lyricsOnBlackRadioButton : videoBackgroundRadioButton);
            }

            // Bottom bar holding Cancel at the start edge and Save at the end edge.
            var cancelSaveMenu = new UIElementAbsoluteContainer(){
                WidthMode = SizeMode.MatchParent,
                Height = MENU_ELEMENT_HEIGHT,
                MarginTop = PADDING_SIDE,
                BackgroundColor = colors.BottomButtonsBackground
            };
            innerContainer.AddChild(cancelSaveMenu);

            var cancelButton = new ButtonElement(){
                WidthMode = SizeMode.Wrap,
                HeightMode = SizeMode.MatchParent,
                Text = Strings.CancelLabel,
                TextAlignment = Cyrodor.UI.Core.API.Style.Interface.TextAlignment.Center,
                Font = Fonts.NORMAL.WithSize(MENU_ELEMENT_FONT_SIZE),
                PaddingLeft = PADDING_SIDE,
                HorizontalLayoutGravity = LayoutGravity.Start,
                BorderWidth = 0
            };
            cancelButton.SetBackgroundColorForState(colors.CancelButtonBackgroundNormal, ControlElementState.Normal);
            cancelButton.SetBackgroundColorForState(colors.CancelButtonBackgroundPressed, ControlElementState.Pressed);
            cancelButton.SetTextColorForState(colors.CancelButtonTextNormal, ControlElementState.Normal);
            cancelButton.SetTextColorForState(colors.CancelButtonTextPressed, ControlElementState.Pressed);
            // Cancel only dismisses, so toggle and radio changes made in the panel are not passed
            // to applyVideoChangesAction.
            cancelButton.SetClickAction(dismissAction, true);
            cancelSaveMenu.AddChild(cancelButton);

            var saveButton = new ButtonElement(){
                WidthMode = SizeMode.Wrap,
                HeightMode = SizeMode.MatchParent, 
                Text = Strings.Save,
                TextAlignment = Cyrodor.UI.Core.API.Style.Interface.TextAlignment.Right,
                Font = Fonts.NORMAL.WithSize(MENU_ELEMENT_FONT_SIZE),
                PaddingRight = PADDING_SIDE,
                HorizontalLayoutGravity = LayoutGravity.End,
                BorderWidth = 0
            };
            saveButton.SetBackgroundColorForState(colors.SaveButtonBackgroundNormal, ControlElementState.Normal);
            saveButton.SetBackgroundColorForState(colors.SaveButtonBackgroundPressed, ControlElementState.Pressed);
            saveButton.SetTextColorForState(colors.SaveButtonTextNormal, ControlElementState.Normal);
            saveButton.SetTextColorForState(colors.SaveButtonTextPressed, ControlElementState.Pressed);
            // Reads the control states at click time, reports them through
            // applyVideoChangesAction, then dismisses. Both calls are null-conditional.
            saveButton.SetClickAction(() => {
                applyVideoChangesAction?.Invoke(leadVocalToggle.Toggle.Checked ? KaraokeMixType.CMix : KaraokeMixType.AMix, lyricsOnBlackRadioButton.IsSelected ? KaraokeThemeType.Black : KaraokeThemeType.Animated);
                dismissAction?.Invoke();
            }, true);
            cancelSaveMenu.AddChild(saveButton);

            return mainContainer;
        }

        /// <summary>
        /// Inline song menu: an optional subscribe banner, then the song header, then the item
        /// buttons. The whole stack wraps to its content.
        /// </summary>
        public IUIElement CreateSongContextualMenu(IList<PopupMenuItem> popupMenuItems, KaraokeSong song, Action subscribeNowAction, Action dismissAction) {
            ISongContextualMenuColors colors = SongContextualMenuColors.GetInstance();

            var menuOptionsOuterContainer = new UIElementStackContainer(){
                WidthMode = SizeMode.MatchParent,
                HeightMode = SizeMode.Wrap,
                Orientation = Orientation.Vertical,
                BackgroundColor = colors.Background
            };

            // The subscribe banner appears only when a subscribe action is supplied. Its click
            // calls dismissAction directly, without a null check, before subscribeNowAction, so
            // dismissAction must be non-null in that case.
            if (subscribeNowAction != null) {
                UIElement subscribeButton = CreateSubscribeButton();
                subscribeButton.SetClickAction(() => {                    
                    dismissAction();
                    subscribeNowAction();
                }, true);
                var subscribeContainer = new UIElementAbsoluteContainer(){
                    HeightMode = SizeMode.Wrap,
                    WidthMode = SizeMode.MatchParent,
                    BackgroundColor = colors.SubscribeContainerBackground
                };
                subscribeContainer.AddChild(subscribeButton);
                menuOptionsOuterContainer.AddChild(subscribeContainer);            
            }

            // A missing subscribe action is passed as isSubscribed = true, which feeds the choice
            // of song-type icon in the header.
            IUIElement songMenuHeaderView = CreateSongHeader(song, subscribeNowAction == null);
            menuOptionsOuterContainer.AddChild(songMenuHeaderView);

            // Absolute outer container carrying the side padding and bottom margin. The vertical
            // stack inside it carries the top offset and lists the buttons.
            var menuOptionsContainer = new UIElementAbsoluteContainer(){
                WidthMode = SizeMode.MatchParent,
                HeightMode = SizeMode.Wrap,
                PaddingLeft = MENU_ELEMENT_LEFT_MARGIN,
                PaddingRight = 15,
                MarginBottom = 15
            };

            var menuOptionsInnerContainer = new UIElementStackContainer(){
                WidthMode = SizeMode.MatchParent,
                HeightMode = SizeMode.Wrap,
                Orientation = Orientation.Vertical,
                MarginTop = MENU_OPTIONS_TOP_OFFSET
            };
            foreach (PopupMenuItem item in popupMenuItems) {
                ImageTextButtonElement menuItemView = CreateMenuItemView(item, dismissAction);

                menuOptionsInnerContainer.AddChild(menuItemView);
            }
            menuOptionsContainer.AddChild(menuOptionsInnerContainer);

            menuOptionsOuterContainer.AddChild(menuOptionsContainer);

            return menuOptionsOuterContainer;
        }

        /// <summary>
        /// Full-screen form of the song menu. It matches the parent's height, uses the full-screen
        /// background, stretches the options area and appends a cancel row.
        /// </summary>
        public IUIElement CreateSongFullScreenMenu(IList<PopupMenuItem> popupMenuItems, KaraokeSong song, Action subscribeNowAction, Action dismissAction) {
            ISongContextualMenuColors colors = SongContextualMenuColors.GetInstance();

            var mainContainer = new UIElementStackContainer(){
                WidthMode = SizeMode.MatchParent,
                HeightMode = SizeMode.MatchParent,
                Orientation = Orientation.Vertical,
                BackgroundColor = colors.FullScreenBackground
            };
            // Gives the full-screen container an empty click action, unlike the party-mix and
            // player menus, whose outer click action dismisses.
            mainContainer.SetClickAction(() => { }, true);

            // Same rule as the inline song menu: when subscribeNowAction is given, dismissAction
            // is called without a null check, so it must be non-null.
            if (subscribeNowAction != null) {
                UIElement subscribeButton = CreateSubscribeButton();
                subscribeButton.SetClickAction(() => {
                    dismissAction();
                    subscribeNowAction();
                }, true);
                var subscribeContainer = new UIElementAbsoluteContainer(){
                    HeightMode = SizeMode.Wrap,
                    WidthMode = SizeMode.MatchParent,
                    BackgroundColor = colors.SubscribeContainerBackground
                };
                subscribeContainer.AddChild(subscribeButton);
                mainContainer.AddChild(subscribeContainer);
            }

            IUIElement playMenuHeaderView = CreateSongHeader(song, subscribeNowAction == null);
            mainContainer.AddChild(playMenuHeaderView);

            var menuOptionsContainer = new UIElementAbsoluteContainer(){
                WidthMode = SizeMode.MatchParent,
                HeightMode = SizeMode.Wrap,
                PaddingLeft = MENU_ELEMENT_LEFT_MARGIN,
                PaddingRight = 15,
                MarginBottom = 15
            };

            // Unlike the inline version, this inner stack matches its parent's height.
            var menuOptionsInnerContainer = new UIElementStackContainer(){
                WidthMode = SizeMode.MatchParent,
                HeightMode = SizeMode.MatchParent,
                Orientation = Orientation.Vertical,
                MarginTop = MENU_OPTIONS_TOP_OFFSET
            };
            foreach (PopupMenuItem item in popupMenuItems) {
                ImageTextButtonElement menuItemView = CreateMenuItemView(item, dismissAction);

                menuOptionsInnerContainer.AddChild(menuItemView);
            }
            menuOptionsContainer.AddChild(menuOptionsInnerContainer);

            mainContainer.AddChild(menuOptionsContainer);

            IUIElement cancelMenu = CreateCancelView(dismissAction);
            mainContainer.AddChild(cancelMenu);

            // Registers the options container with an EqualSpacing size relation, after the
            // header, options and cancel row have all been added to mainContainer.
            mainContainer.AddSizeRelation(menuOptionsContainer, null, SpacingRelation.EqualSpacing);

            return mainContainer;
        }

        /// <summary>
        /// Cancel row shared by the phone party-mix menu and the full-screen song menu. When
        /// AppType.Brand is SELLEZO it uses the plain cancel icon, the normal font, start alignment
        /// and the standard left margin. Otherwise it uses the other icon, the semibold font and
        /// centred placement with no left margin.
        /// </summary>
        private static ImageTextButtonElement CreateCancelView(Action dismissAction) {
            IGenericContextualMenuColors colors = GenericContextualMenuColors.GetInstance();
            bool isKco = AppType.Brand == AppBrand.SELLEZO;

            var cancelView = new ImageTextButtonElement(){
                WidthMode = SizeMode.Wrap,
                Height = MENU_ELEMENT_HEIGHT,
                Image = isKco ? Images.ContextualIconsCancel : Images.ContextualIconsCancelSk,
                Text = Strings.CancelLabel,
                TextAlignment = Cyrodor.UI.Core.API.Style.Interface.TextAlignment.Center,
                Font = (isKco ? Fonts.NORMAL : Fonts.SEMIBOLD).WithSize(MENU_ELEMENT_FONT_SIZE),
                PaddingImageText = 16,
                HorizontalLayoutGravity = isKco ? LayoutGravity.Start : LayoutGravity.Center,
                MarginLeft = isKco ? MENU_ELEMENT_LEFT_MARGIN : 0,
                
                BorderWidth = 0,
                MarginBottom = BOTTOM_PADDING
            };
            cancelView.SetBackgroundColorForState(colors.CancelButtonBackgroundNormal, ControlElementState.Normal);
            cancelView.SetBackgroundColorForState(colors.CancelButtonBackgroundPressed, ControlElementState.Pressed);
            cancelView.SetTextColorForState(colors.CancelButtonTextNormal, ControlElementState.Normal);
            cancelView.SetTextColorForState(colors.CancelButtonTextPressed, ControlElementState.Pressed);

            // Tapping only dismisses; a null dismissAction is ignored.
            cancelView.SetClickAction(() => {
                dismissAction?.Invoke();
            }, true);

            return cancelView;
        }

        /// <summary>
        /// Makes one full-width button row for a popup item. Font and colour states come from the
        /// brand and the generic colour singleton, and the icon comes from the resource manager.
        /// </summary>
        private static ImageTextButtonElement CreateMenuItemView(PopupMenuItem item, Action dismissAction) {
            bool isKco = AppType.Brand == AppBrand.SELLEZO;
            IGenericContextualMenuColors colors = GenericContextualMenuColors.GetInstance();

            var menuItemView = new ImageTextButtonElement(){
                WidthMode = SizeMode.MatchParent,
                Height = MENU_ELEMENT_HEIGHT,
                Text = item.Text,
                
                TextAlignment = Cyrodor.UI.Core.API.Style.Interface.TextAlignment.Center,
                Font = (isKco ? Fonts.NORMAL : Fonts.ITALIC_BLACK).WithSize(MENU_ELEMENT_FONT_SIZE),
                PaddingImageText = 16,
                HorizontalLayoutGravity = LayoutGravity.Start,
                BorderWidth = 0
            };
            // MenuItemType is cast to ContextMenuItemType to look up an icon. A null result leaves
            // the button's Image property at its default, so the row shows text only.
            string menuItemImage = ResourceManager.GetContextualMenuImage((ContextMenuItemType)item.MenuItemType);
            if (menuItemImage != null) {
                menuItemView.Image = menuItemImage;
            }

            menuItemView.SetBackgroundColorForState(colors.MenuItemButtonBackgroundNormal, ControlElementState.Normal);
            menuItemView.SetBackgroundColorForState(colors.MenuItemButtonBackgroundPressed, ControlElementState.Pressed);
            menuItemView.SetTextColorForState(colors.MenuItemButtonTextNormal, ControlElementState.Normal);
            menuItemView.SetTextColorForState(colors.MenuItemButtonTextPressed, ControlElementState.Pressed);

            // The popup is dismissed before the item's action runs. A null dismissAction is
            // skipped, but item.ExecuteAction is always called.
            menuItemView.SetClickAction(() => {
                dismissAction?.Invoke();
                item.ExecuteAction();
            }, true);

            return menuItemView;
        }

        /// <summary>
        /// Party-mix header: the uppercase mix name on the left, limited to 60% of the width and
        /// two lines, with the header image pinned to the end edge at ALBUM_COVER_SIZE_LARGE
        /// height.
        /// </summary>
        private static IUIElement CreatePartyMixHeader(KaraokePartyMix partyMix) {
            bool isKco = AppType.Brand == AppBrand.SELLEZO;
            IPartyMixContextualMenuColors colors = PartyMixContextualMenuColors.GetInstance();

            var headerContainer = new UIElementAbsoluteContainer() {
                WidthMode = SizeMode.MatchParent,
                HeightMode = SizeMode.Wrap,
                PaddingLeft = MENU_ELEMENT_LEFT_MARGIN,
                BackgroundColor = colors.HeaderBackground
            };

            // Under the SELLEZO brand the name gets a 16-unit left margin and bold 16-size text.
            // Otherwise it gets half the margin (8) and italic-black 24-size text.
            var nameText = new TextElement() {
                Text = partyMix.Name.ToUpper(),
                WidthPercent = 0.6f,
                HeightMode = SizeMode.Wrap,
                MarginLeft = isKco ? ELEMENT_HORIZONTAL_SPACING : ELEMENT_HORIZONTAL_SPACING / 2,
                VerticalLayoutGravity = LayoutGravity.Center,
                TextAlignment = TextAlignment.Center,
                Font = isKco ? Fonts.BOLD.WithSize(ALBUM_SONG_NAME_FONT_SIZE) : Fonts.ITALIC_BLACK.WithSize(24),
                Lines = 2,
                LineBreak = LineBreak.End,
                TextColor = colors.HeaderText
            };
            headerContainer.AddChild(nameText);

            var coverImage = new ImageElement() {
                Height = ALBUM_COVER_SIZE_LARGE,
                ContentMode = ContentMode.AspectFit,
                Image = partyMix.HeaderImage == null ? null : Image.FromUrl(partyMix.HeaderImage),
                HorizontalLayoutGravity = LayoutGravity.End
            };
            headerContainer.AddChild(coverImage);

            return headerContainer;
        }

        /// <summary>
        /// Song header: a horizontal row holding the cover and a centred text column, inside an
        /// absolute container that can also hold a song-type icon. isSubscribed, together with the
        /// song's AssetAccess, decides which icon, if any, is shown.
        /// </summary>
        private static IUIElement CreateSongHeader(KaraokeSong song, bool isSubscribed) {
            ISongContextualMenuColors colors = SongContextualMenuColors.GetInstance();

            bool isKco = AppType.Brand == AppBrand.SELLEZO;

            var headerContainer = new UIElementAbsoluteContainer(){
                WidthMode = SizeMode.MatchParent,
                HeightMode = SizeMode.Wrap
            };

            // Under the SELLEZO brand the row gets 25 units of padding on every side. Other brands
            // get none. The 15-unit bottom margin applies to both.
            var innerHeaderContainer = new UIElementStackContainer(){
                WidthMode = SizeMode.MatchParent,
                HeightMode = SizeMode.Wrap,
                Orientation = Orientation.Horizontal,
                PaddingTop = isKco ? ALBUM_INFOS_PADDING : 0,
                PaddingBottom = isKco ? ALBUM_INFOS_PADDING : 0,
                PaddingLeft = isKco ? ALBUM_INFOS_PADDING : 0,
                PaddingRight = isKco ? ALBUM_INFOS_PADDING : 0,
                MarginBottom = ELEMENT_VERTICAL_SPACING,
                BackgroundColor = colors.HeaderBackground
            };
            headerContainer.AddChild(innerHeaderContainer);

            // The icon goes into the outer absolute container rather than the row, so it does not
            // take a slot in the horizontal layout. None adds nothing.
            SongIconType iconType = SongIconTypeHelper.GetIconType(isSubscribed, song.AssetAccess);

            if (iconType != SongIconType.None) {
                var sampleIconImage = CreateSongTypeIcon(iconType);
                headerContainer.AddChild(sampleIconImage);
            }

            // The SELLEZO brand loads CoverSmall at 75×75. Other brands load CoverMedium at
            // 125×125. A null URL gives a null image.
            Image coverImage = isKco ?
                (song.CoverSmall == null ? null : Image.FromUrl(song.CoverSmall)) :
                (song.CoverMedium == null ? null : Image.FromUrl(song.CoverMedium));

            var albumCoverImage = new ImageElement() {
                Height = isKco ? ALBUM_COVER_SIZE : ALBUM_COVER_SIZE_LARGE,
                Width = isKco ? ALBUM_COVER_SIZE : ALBUM_COVER_SIZE_LARGE,
                ContentMode = ContentMode.AspectFit,
                Image = coverImage
            };

            innerHeaderContainer.AddChild(albumCoverImage);

            // The column holds three centred lines: the uppercase song name (at most two lines),
            // the fixed "in the style of" label, and the artist (one line). Long text is cut at
            // the end.
            var albumInfosContainer = new UIElementStackContainer() {
                HeightMode = SizeMode.Wrap,
                Orientation = Orientation.Vertical,
                MarginLeft = ELEMENT_HORIZONTAL_SPACING,
                VerticalLayoutGravity = LayoutGravity.Center
            };
            innerHeaderContainer.AddChild(albumInfosContainer);

            var nameText = new TextElement() {
                Text = song.Name.ToUpper(),
                WidthMode = SizeMode.MatchParent,
                TextAlignment = TextAlignment.Center,
                Font = Fonts.BOLD.WithSize(ALBUM_SONG_NAME_FONT_SIZE),
                Lines = 2,
                LineBreak = LineBreak.End,
                TextColor = colors.HeaderSongNameText
            };
            albumInfosContainer.AddChild(nameText);

            albumInfosContainer.AddChild(
                new TextElement() {
                    Font = Fonts.NORMAL.WithSize(ALBUM_IN_THE_STYLE_OF_FONT_SIZE),
                    TextColor = colors.HeaderInTheStyleOfText,
                    WidthMode = SizeMode.MatchParent,
                    TextAlignment = TextAlignment.Center,
                    Text = Strings.InTheStyleOf
                }
            );

            var artistNameText = new TextElement() {
                Text = song.ArtistDisplay,
                Font = Fonts.SEMIBOLD.WithSize(ALBUM_ARTIST_NAME_FONT_SIZE),
                WidthMode = SizeMode.MatchParent,
                TextAlignment = TextAlignment.Center,
                Lines = 1,
                LineBreak = LineBreak.End,
                TextColor = colors.HeaderArtistText
            };
            albumInfosContainer.AddChild(artistNameText);

            // Registers the text column with an EqualSpacing size relation inside the row, after
            // all three text lines are added.
            innerHeaderContainer.AddSizeRelation(albumInfosContainer, null, SpacingRelation.EqualSpacing);

            return headerContainer;
        }

        /// <summary>
        /// Creates an icon element placed at the top-start corner with a 5-unit inset. Only Free
        /// and Sample set an image. Any other value returns the element with no image.
        /// </summary>
        private static IImageElement CreateSongTypeIcon(SongIconType songIconType) {
            var songTypeIcon = new ImageElement(){
                WidthMode = SizeMode.Wrap,
                HeightMode = SizeMode.Wrap,
                ContentMode = ContentMode.AspectFit,
                MarginLeft = 5,
                MarginTop = 5,
                VerticalLayoutGravity = LayoutGravity.Start,
                HorizontalLayoutGravity = LayoutGravity.Start
            };
            switch (songIconType) {
                case SongIconType.Free:
                    // This check compares against AppBrand.Cyrodor, not SELLEZO. For Free, the
                    // brand picks the Sk or plain asset set, and a tablet picks the large variant
                    // within that set.
                    songTypeIcon.Image = AppType.Brand == AppBrand.Cyrodor ?
                        Image.FromResource(DeviceUtils.IsTablet ? Images.FreeSongLargeSk : Images.FreeSongSk) :
                        Image.FromResource(DeviceUtils.IsTablet ? Images.FreeSongLarge : Images.FreeSong);
                    break;
                case SongIconType.Sample:
                    // Sample icons have no tablet variant. Only the brand chooses between the two
                    // assets.
                    songTypeIcon.Image = Image.FromResource(AppType.Brand == AppBrand.Cyrodor ? Images.SampleIconSk : Images.SampleIcon);
                    break;
            }

            return songTypeIcon;
        }

        /// <summary>
        /// Gradient-style button 65% of its parent's width, with 15-unit margins above and below.
        /// Under the SELLEZO brand it uses its own button string. Other brands use the uppercased
        /// SubscribeNow string. The caller attaches the click action.
        /// </summary>
        private static UIElement CreateSubscribeButton() {
            bool isKco = AppType.Brand == Communication.Galaxie.AppBrand.SELLEZO;
            var subscribeNowButton = new ButtonElement(ButtonStyle.GradientBackground) {
                WidthMode = SizeMode.Percent,
                WidthPercent = SUBSCRIBE_BUTTON_WIDTH_PERCENT,
                MarginTop = ELEMENT_VERTICAL_SPACING,
                MarginBottom = ELEMENT_VERTICAL_SPACING,
                Text = isKco ? Strings.SubscribeNowButtonText : Strings.SubscribeNow.ToUpper(),
                VerticalLayoutGravity = LayoutGravity.Center,
            };
            return subscribeNowButton;
        }
        
        /// <summary>
        /// Formats Strings.LeadVocal with the On/Off value using the invariant culture. It then
        /// asks the element to style each occurrence of that value with the attributed colour and
        /// medium font. The result is returned and not applied here; callers assign it to the
        /// title.
        /// </summary>
        private static Cyrodor.UI.Core.API.Component.AttributedText SetLeadVocalAttributedText(IPlayerContextualMenuColors colors, ITextElement textElement, string textValue) {
            var textDescriptionAttributedString = textElement.MakeAttributedText(string.Format(CultureInfo.InvariantCulture, Strings.LeadVocal, textValue), new string[]{textValue}, new TextAttributes(){
                TextColor = colors.LeadVocalToggleAttributedText,
                Font = Fonts.NORMAL.WithSize(FontDimensions.MEDIUM_FONT_SIZE)
            });

            return textDescriptionAttributedString;
        }
    }
}

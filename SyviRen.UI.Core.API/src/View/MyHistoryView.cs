/*
 * History list screen with its own empty message and a footer holding a full-width Clear button;
 * the caller toggles the footer's visibility.
 */
using SyviRen.UI.Core.API.Controller;
using SyviRen.UI.Core.API.Values;
using SyviRen.UI.Core.API.Values.ColorGetters;
using SyviRen.UI.Core.API.Values.StyleGetters.Component;
using SyviRen.UI.Core.Resources;
using Cyrodor.UI.Core.API.Property.Interface;
using Cyrodor.UI.Core.API.Style.Interface;
using Cyrodor.UI.Core.API.UIElement;

namespace SyviRen.UI.Core.API.View
{
    public class MyHistoryView : ListBaseView, IMyHistoryView
    {
        public IButtonElement ClearHistoryButton { get; private set; }

        public void SetFooterContainerVisibility(bool visible)
        {
            // ListBaseView creates the footer hidden, so the button shows only after this is
            // called with true.
            FooterContainer.Visibility = visible ? Visibility.VISIBLE : Visibility.GONE;
        }

        protected override void AddEmptyListContainer()
        {
            CreateEmptyListItem(Images.EmptyListImage, Strings.MyHistoryEmptyText);
        }

        protected override void AddFooterComponents()
        {
            ISongListColors songListColors = SongListColors.GetInstance();

            // Replaces the base footer's fixed zero height so that the container sizes itself to
            // the button.
            FooterContainer.HeightMode = SizeMode.WRAP_CONTENT;

            ClearHistoryButton = new ButtonElement
            {
                WidthMode = SizeMode.MATCH_PARENT,
                Height = GenericButtonStyle.GetInstance().Height,
                BackgroundColor = songListColors.MyHistoryClearButtonBackground,
                PaddingLeft = 30,
                PaddingRight = 30,
                BorderWidth = 0,
                Font = Fonts.SEMIBOLD.WithSize(15),
                BorderColor = songListColors.MyHistoryClearButtonBorder,
                CornerRadius = 0,
                Text = Strings.Clear
            };

            // Text colors are set per control state, so the label changes color while the button
            // is pressed.
            ClearHistoryButton.SetTextColorForState(songListColors.MyHistoryClearButtonTextNormal, ControlElementState.Normal);
            ClearHistoryButton.SetTextColorForState(songListColors.MyHistoryClearButtonTextPressed, ControlElementState.Pressed);

            FooterContainer.AddChild(ClearHistoryButton);
        }
    }
}

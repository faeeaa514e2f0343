/*
 * Turns the shared song list into a play history screen: the placeholder shows an empty-history
 * message, and the footer holds a full-width Clear button in the song list theme's colors.
 */
using Cyrodor.UI.Core.API.UIElement;
using Cyrodor.UI.Core.API.Behavior.Style;
using Cyrodor.UI.Core.API.Property.Interface;
using SyviRen.Core.Constants;
using SyviRen.Core.Resources;
using SyviRen.Core.Controller;
using SyviRen.Core.Values;
using SyviRen.Core.Controller.CellController;
using System.Collections.Immutable;
using SyviRen.Core.Values.StyleGetters.Component;
using SyviRen.Core.Values.ColorGetters;

namespace SyviRen.Core.View
{
	public class MyHistoryView : ListBaseView, IMyHistoryView
	{
		public IButtonElement ClearHistoryButton { get; private set; }

		/// <summary>
		/// The footer starts Gone in ListBaseView, so the Clear button appears only once this is
		/// called with true.
		/// </summary>
		public void SetFooterContainerVisibility(bool visible)
		{
			this.FooterContainer.Visibility = visible ? Visibility.Visible : Visibility.Gone;
		}

		protected override void AddEmptyListContainer()
		{
			CreateEmptyListItem(Images.EmptyListImage, Strings.MyHistoryEmptyText);
		}

		protected override void AddFooterComponents()
		{
			var themeColors = SongListColors.GetInstance();
			// The base hook is not called, so the footer keeps its Wrap height instead of
			// MatchParent with 0. It sizes to the button, and the list's bottom constraint leaves
			// room for it.
			FooterContainer.HeightMode = SizeMode.Wrap;

			ClearHistoryButton = new ButtonElement
			{
				WidthMode = SizeMode.MatchParent,
				Height = GenericButtonStyle.GetInstance().Height,
				BackgroundColor = themeColors.MyHistoryClearButtonBackground,
				PaddingLeft = 30,
				PaddingRight = 30,
				BorderWidth = 0,
				Font = Fonts.SEMIBOLD.WithSize(15),
				BorderColor = themeColors.MyHistoryClearButtonBorder,
				CornerRadius =  0f,
				Text = Strings.Clear
			};
			ClearHistoryButton.SetTextColorForState(themeColors.MyHistoryClearButtonTextNormal, ControlElementState.Normal);
			ClearHistoryButton.SetTextColorForState(themeColors.MyHistoryClearButtonTextPressed, ControlElementState.Pressed);

			FooterContainer.AddChild(ClearHistoryButton);
		}
	}
}

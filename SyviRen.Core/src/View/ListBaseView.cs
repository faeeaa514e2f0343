/*
 * Builds a paged song list screen: a header strip at the top, a footer strip at the bottom, a list
 * between them, and an empty-list placeholder and a loading overlay pinned to the list's bounds.
 * CreateViewContent builds these in order, then lays them out with one constraint set. Subclasses
 * change the screen through the virtual hooks, CreateCell, GetCellHeight and ConnectTopItemList.
 * Album clicks and menu requests from cells go out through the two events.
 */
using System;
using Cyrodor.UI.Core.API.UIElement;
using Cyrodor.UI.Core.API.List.Controller;
using Cyrodor.UI.Core.API.List.Model;
using Cyrodor.UI.Core.API.List;
using Cyrodor.UI.Core.API.UIElement.Container;
using Cyrodor.UI.Core.API.Component.ContextualMenu;
using Cyrodor.UI.Core.API.Behavior.Style;
using Cyrodor.UI.Core.API.Property.Interface;
using SyviRen.Core.Controller;
using SyviRen.Core.Controller.CellController;
using Communication.Galaxie.Model;
using System.Collections.Immutable;
using SyviRen.Core.Values.ColorGetters;
using SyviRen.Core.Values;
using SyviRen.Core.Resources;
using Cyrodor.UI.Core.API.Utils;
using SyviRen.Core.Constants;
using Image = Cyrodor.UI.Core.API.UIElement.Image;

namespace SyviRen.Core.View
{
	public class ListBaseView : RetryView, IListBaseView
	{
		/// <summary>
		/// Both events start with an empty handler, so they can be raised without a null check even
		/// when nothing subscribes.
		/// </summary>
		public event Action<KaraokeSong, Action> AlbumClickCommand = delegate { };
		public event Action<KaraokeSong, IAnchor> ShowMenuCommand = delegate { };

		/// <summary>
		/// Passes straight through to the list element, so reading or setting it before
		/// CreateViewContent has built ItemListElement fails.
		/// </summary>
		public int FirstVisiblePosition
		{
			get { return this.ItemListElement.FirstVisiblePosition; }
			set { this.ItemListElement.FirstVisiblePosition = value; }
		}

		protected IUIElementContainer EmptyListContainer { get; set; }
		protected IUIElementContainer FooterContainer { get; set; }
		protected IUIElementContainer HeaderContainer { get; set; }
		protected IListElement ItemListElement { get; set; }

		protected ListAdapter ListAdapter { get; set; }

		/// <summary>
		/// Paging settings live on the ListAdapter, which exists only after CreateViewContent;
		/// these properties just forward to it.
		/// </summary>
		public Action GetNextPage
		{
			get { return this.ListAdapter.GetNextPage; }
			set { this.ListAdapter.GetNextPage = value; }
		}

		public bool HasNextPage
		{
			get { return this.ListAdapter.HasNextPage; }
			set { this.ListAdapter.HasNextPage = value; }
		}

		public bool PagingEnabled
		{
			get { return this.ListAdapter.PagingEnabled; }
			set { this.ListAdapter.PagingEnabled = value; }
		}

		/// <summary>
		/// Does nothing while EmptyListContainer is null, which it is until CreateViewContent runs.
		/// </summary>
		public virtual void SetEmptyListContainerVisibility(bool visible)
		{
			if (EmptyListContainer != null)
			{
				this.EmptyListContainer.Visibility = visible ? Visibility.Visible : Visibility.Gone;
			}
		}

		public void InvalidateList()
		{
			this.ItemListElement.Invalidate();
		}

		public void UpdateListData(IImmutableList<ICellModel> value)
		{
			this.ItemListElement.UpdateData(value);
		}

		/// <summary>
		/// The default placeholder is the search image with the no-results text. It is called after
		/// EmptyListContainer is created but before that container is added to the View.
		/// </summary>
		protected virtual void AddEmptyListContainer()
		{
			CreateEmptyListItem(Images.SearchImage, Strings.FilterNoResults);
		}

		protected virtual void AddAdditionalViewElements()
		{
			
		}

		/// <summary>
		/// The base footer and header get no children and a Height of 0; subclasses override these
		/// hooks to add content.
		/// </summary>
		protected virtual void AddFooterComponents()
		{
			FooterContainer.HeightMode = SizeMode.MatchParent;
			FooterContainer.Height = 0;
		}

		protected virtual void AddHeaderComponents()
		{
			HeaderContainer.HeightMode = SizeMode.MatchParent;
			HeaderContainer.Height = 0;
		}

		/// <summary>
		/// Raises AlbumClickCommand with the callback from CreateCell, so a subscriber can start
		/// that cell's toast once its work succeeds.
		/// </summary>
		protected virtual void AlbumClicked(KaraokeSong karaokeSong, Action actionOnSuccess)
		{
			AlbumClickCommand(karaokeSong, actionOnSuccess);
		}

		/// <summary>
		/// Hook for subclasses that need the list's top attached elsewhere; by default the list
		/// starts at the header's bottom with no gap.
		/// </summary>
		protected virtual void ConnectTopItemList(SCConstraintSet constraintSet, IUIElement itemList, IUIElement header)
		{
			constraintSet.Connect(itemList, ConstraintSide.Top, header, ConstraintSide.Bottom, 0);
		}

		/// <summary>
		/// Every cell gets its own controller, and the success callback captures it, so the queued
		/// toast plays on the cell whose album was clicked.
		/// </summary>
		protected virtual ICellController CreateCell(ICellModel cellModel)
		{
			var controller = new KaraokeSongCellController
			{
				ColorTheme = ColorTheme.Light,
				ShowCurrentSongIndicator = false,
				ShowSongMenu = ShowSongMenu,
			};

			Action actionOnSuccess = () => controller.StartToastFeedbackAnimation(Strings.SongQueuedFeedback);
			controller.AlbumClickedAction = karaokeSong => AlbumClicked(karaokeSong, actionOnSuccess);
			return controller;
		}

		protected virtual float GetCellHeight(ICellModel cellModel)
		{
			return Dimensions.SONGQUEUE_CELL_HEIGHT;
		}

		protected virtual void ShowSongMenu(KaraokeSong song, IAnchor anchor)
		{
			ShowMenuCommand(song, anchor);
		}

		/// <summary>
		/// Fills EmptyListContainer, so that container must already exist. It builds a centered
		/// stack: an image 15% of the screen's shorter side (1080 gives 162) and text 300 wide on
		/// tablets, 250 otherwise.
		/// </summary>
		protected void CreateEmptyListItem(string image, string text)
		{
			var themeColors = SongListColors.GetInstance();

			var width = DeviceUtils.IsTablet ? 300 : 250;
			var itemsContainer = new UIElementStackContainer
			{
				WidthMode = SizeMode.MatchParent,
				HeightMode = SizeMode.Wrap,
				VerticalLayoutGravity = LayoutGravity.Center,
			};
			this.EmptyListContainer.AddChild(itemsContainer);

			// Create empty list image
			var emptyListImage = new ImageElement
			{
				Height = (int)(DefaultStyles.ScreenShorterSide * 0.15f),
				Image = Image.FromResource(image),
				ContentMode = ContentMode.AspectFit,
				HorizontalLayoutGravity = LayoutGravity.Center,
			};
			itemsContainer.AddChild(emptyListImage);

			// Create empty list text
			var emptyListText = new TextElement
			{
				PaddingTop = MarginDimensions.MEDIUM_MARGIN,
				Width = width,
				Font = Fonts.NORMAL.WithSize(FontDimensions.LARGE_FONT_SIZE),
				HorizontalLayoutGravity = LayoutGravity.Center,
				TextColor = themeColors.EmptyListText,
				Text = text
			};
			itemsContainer.AddChild(emptyListText);
		}

		protected override void CreateViewContent()
		{
			// The adapter comes first because SetAdapter below needs it and the paging properties
			// forward to it.
			ListAdapter = new ListAdapter(CreateCell, GetCellHeight);

			var themeColors = SongListColors.GetInstance();
			this.View.BackgroundColor = themeColors.MainContainerBackground;

			HeaderContainer = new UIElementAbsoluteContainer
			{
				WidthMode = SizeMode.MatchParent,
				HeightMode = SizeMode.Wrap
			};
			this.View.AddChild(HeaderContainer);
			AddHeaderComponents();

			// Create the item list element
			ItemListElement = new ListElement
			{
				WidthMode = SizeMode.MatchParent,
				BackgroundColor = themeColors.ListBackground,
				AddSeparator = true,
				SeparatorColor = themeColors.ListSeparator
			};

			ItemListElement.SetAdapter(ListAdapter);

			this.View.AddChild(ItemListElement);

			FooterContainer = new UIElementAbsoluteContainer
			{
				WidthMode = SizeMode.MatchParent,
				HeightMode = SizeMode.Wrap,
				Visibility = Visibility.Gone,
			};
			this.View.AddChild(FooterContainer);
			AddFooterComponents();

			// The placeholder starts Gone and is filled by AddEmptyListContainer before it is
			// added to the View.
			EmptyListContainer = new UIElementAbsoluteContainer
			{
				WidthMode = SizeMode.MatchParent,
				Visibility = Visibility.Gone
			};
			AddEmptyListContainer();
			this.View.AddChild(EmptyListContainer);

			AddAdditionalViewElements();

			// Setting LoadingContainer here means LoadView's CreateLoader, which builds one only
			// when it is null, adds no second loader; its height comes from the constraints below.
			LoadingContainer = CreateLoadingContainer(LoaderStyle);
			LoadingContainer.HeightMode = SizeMode.Fix;
			this.View.AddChild(LoadingContainer);

			// Cloned after every child is added: header at top, footer at bottom, list between,
			// placeholder and loader spanning the list's top to bottom.
			var constraintSet = new SCConstraintSet();
			constraintSet.Clone(this.View);
			// Match the height constraints of the ListElement
			constraintSet.ConstrainHeight(ItemListElement, -1);

			// HeaderContainer
			constraintSet.Connect(HeaderContainer, ConstraintSide.Top, null, ConstraintSide.Top, 0);

			// FooterContainer
			constraintSet.Connect(FooterContainer, ConstraintSide.Bottom, null, ConstraintSide.Bottom, 0);

			// EmptyListContainer
			constraintSet.Connect(ItemListElement, ConstraintSide.Bottom, FooterContainer, ConstraintSide.Top, 0);
			ConnectTopItemList(constraintSet, ItemListElement, HeaderContainer);
			constraintSet.Connect(EmptyListContainer, ConstraintSide.Top, ItemListElement, ConstraintSide.Top, 0);
			constraintSet.Connect(EmptyListContainer, ConstraintSide.Bottom, ItemListElement, ConstraintSide.Bottom, 0);
			constraintSet.ConstrainHeight(EmptyListContainer, -1);

			// LoadingContainer
			constraintSet.Connect(LoadingContainer, ConstraintSide.Top, ItemListElement, ConstraintSide.Top, 0);
			constraintSet.Connect(LoadingContainer, ConstraintSide.Bottom, ItemListElement, ConstraintSide.Bottom, 0);
			constraintSet.ConstrainHeight(LoadingContainer, -1);

			constraintSet.ApplyTo(this.View);
		}

		/// <summary>
		/// Swapping the events back to empty handlers drops all subscribers before the base
		/// disposal runs.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			ShowMenuCommand = delegate {};
			AlbumClickCommand = delegate {};
			base.Dispose (disposing);
		}

		protected override ILoadingBehaviourStyle LoaderStyle { get; } = SongListColors.GetInstance().LoadingStyle;
	}
}

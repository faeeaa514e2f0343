/*
 * Builds a themed song list screen from a header, a paged list, a footer, an empty-list message
 * and a loading overlay. A constraint set makes the list fill the space between header and footer,
 * and the empty and loading panels cover exactly the list area. Paging state and callbacks pass
 * straight through to a ListAdapter, whose cells come from CreateCell and whose heights come from
 * GetCellHeight. Subclasses customise the screen through the virtual hooks, which
 * CreateViewContent calls in a fixed order. Album taps and menu requests reach subscribers through
 * the AlbumClickCommand and ShowMenuCommand events.
 */
using Communication.Galaxie.Model;
using SyviRen.UI.Core.API.Behavior;
using SyviRen.UI.Core.API.Controller;
using SyviRen.UI.Core.API.Controller.CellController;
using SyviRen.UI.Core.API.Values;
using SyviRen.UI.Core.API.Values.ColorGetters;
using SyviRen.UI.Core.Resources;
using Cyrodor.UI.Core.API.Behavior.Style;
using Cyrodor.UI.Core.API.Component.ContextualMenu;
using Cyrodor.UI.Core.API.List;
using Cyrodor.UI.Core.API.List.Controller;
using Cyrodor.UI.Core.API.List.Model;
using Cyrodor.UI.Core.API.Property.Interface;
using Cyrodor.UI.Core.API.UIElement;
using Cyrodor.UI.Core.API.UIElement.Container;
using Cyrodor.UI.Core.API.Utils;
using Cyrodor.UI.Core.API.View;
using System;
using System.Collections.Immutable;

namespace SyviRen.UI.Core.API.View
{
    /// <summary>
    /// Implements an abstract view for a generic song list.
    /// </summary>
    public class ListBaseView : RetryView, IListBaseView
    {
        /// <summary>
        /// These members forward to ItemListElement or ListAdapter, so they work only after
        /// CreateViewContent has created both.
        /// </summary>
        public int FirstVisiblePosition
        {
            get => ItemListElement.FirstVisiblePosition;
            set => ItemListElement.FirstVisiblePosition = value;
        }

        public Action GetNextPage
        {
            get => ListAdapter.GetNextPage;
            set => ListAdapter.GetNextPage = value;
        }

        public bool HasNextPage
        {
            get => ListAdapter.HasNextPage;
            set => ListAdapter.HasNextPage = value;
        }

        public bool PagingEnabled
        {
            get => ListAdapter.PagingEnabled;
            set => ListAdapter.PagingEnabled = value;
        }

        public virtual void SetEmptyListContainerVisibility(bool visible)
        {
            // The null check lets callers show or hide the message before the view content exists.
            if (EmptyListContainer != null)
                EmptyListContainer.Visibility = visible ? Visibility.VISIBLE : Visibility.GONE;
        }

        public void InvalidateList()
        {
            ItemListElement.Invalidate();
        }

        public void UpdateListData(IImmutableList<ICellModel> value)
        {
            ItemListElement.UpdateData(value);
        }

        protected IUIElementContainer EmptyListContainer { get; set; }

        protected IUIElementContainer FooterContainer { get; set; }

        protected IUIElementContainer HeaderContainer { get; set; }

        protected IListElement ItemListElement { get; set; }

        protected ListAdapter ListAdapter { get; set; }

        /// <summary>
        /// Starts with an empty handler, so AlbumClicked can invoke it when no subscriber is
        /// attached.
        /// </summary>
        public event Action<KaraokeSong, Action> AlbumClickCommand = (a, b) =>
{ };

        public event Action<KaraokeSong, IAnchor> ShowMenuCommand = (a, b) =>
{ };

        protected override ILoadingBehaviourStyle LoaderStyle { get; } = SongListColors.GetInstance().LoadingStyle;

        protected virtual void AddAdditionalViewElements()
        {
        }

        protected virtual void AddEmptyListContainer()
        {
            CreateEmptyListItem(Images.SearchImage, Strings.FilterNoResults);
        }

        /// <summary>
        /// By default the footer is a zero-height fixed strip, so the list reaches the bottom;
        /// overrides can give it content and another height mode.
        /// </summary>
        protected virtual void AddFooterComponents()
        {
            FooterContainer.HeightMode = SizeMode.FIXED;
            FooterContainer.Height = 0;
        }

        /// <summary>
        /// The header gets the same default: fixed at zero height unless a subclass adds
        /// components.
        /// </summary>
        protected virtual void AddHeaderComponents()
        {
            HeaderContainer.HeightMode = SizeMode.FIXED;
            HeaderContainer.Height = 0;
        }

        protected virtual void AlbumClicked(KaraokeSong karaokeSong, Action actionOnSuccess)
        {
            AlbumClickCommand(karaokeSong, actionOnSuccess);
        }

        /// <summary>
        /// Virtual so that a subclass can attach the list's top edge somewhere other than the
        /// header's bottom.
        /// </summary>
        protected virtual void ConnectTopItemList(SCConstraintSet constraintSet, IUIElement itemList, IUIElement header)
        {
            constraintSet.Connect(itemList, ConstraintSide.TOP, header, ConstraintSide.BOTTOM);
        }

        /// <summary>
        /// Creates the cell controller and returns it.
        /// </summary>
        /// <param name="cellModel">The cell model view the cell controller will be created for.</param>
        protected virtual ICellController CreateCell(ICellModel cellModel)
        {
            // Each row gets its own controller in the light theme, without the current-song
            // indicator; its menu requests go to ShowSongMenu and then to ShowMenuCommand.
            KaraokeSongCellController karaokeSongCellController = new KaraokeSongCellController
            {
                ColorTheme = ColorTheme.Light,
                ShowCurrentSongIndicator = false,
                ShowSongMenu = ShowSongMenu
            };

            // The lambda captures this row's controller, so when an AlbumClickCommand handler
            // calls the callback, the queued-song toast plays only on the tapped row.
            Action actionOnSuccess = () => karaokeSongCellController.StartToastFeedbackAnimation(Strings.SongQueuedFeedback);
            karaokeSongCellController.AlbumClickedAction = karaokeSong => AlbumClicked(karaokeSong, actionOnSuccess);

            return karaokeSongCellController;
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
        /// Expects EmptyListContainer to exist already; it stacks a centred image above a centred
        /// text, and the text width is capped at 300 on tablets and 250 elsewhere.
        /// </summary>
        protected void CreateEmptyListItem(string image, string text)
        {
            var songListColors = SongListColors.GetInstance();
            int textViewMaxWidth = DeviceUtils.IsTablet ? 300
                : 250;

            UIElementStackContainer emptyListLinearContainer = new UIElementStackContainer
            {
                WidthMode = SizeMode.MATCH_PARENT,
                HeightMode = SizeMode.WRAP_CONTENT,
                VerticalLayoutGravity = LayoutGravity.CENTER
            };
            EmptyListContainer.AddChild(emptyListLinearContainer);

            // The image height is 15% of the shorter screen side, truncated: a shorter side of 750
            // gives 112.5, which is stored as 112.
            ImageElement noResultImage = new ImageElement
            {
                Height = (int)(DefaultStyles.ScreenShorterSide * 0.15f),
                Image = Image.FromResource(image),
                ContentMode = ContentMode.FILL,
                HorizontalLayoutGravity = LayoutGravity.CENTER
            };

            emptyListLinearContainer.AddChild(noResultImage);

            TextElement noResultText = new TextElement
            {
                PaddingTop = MarginDimensions.MEDIUM_MARGIN,
                Width = textViewMaxWidth,
                Font = Fonts.NORMAL.WithSize(FontDimensions.LARGE_FONT_SIZE),
                HorizontalLayoutGravity = LayoutGravity.CENTER,
                TextColor = songListColors.EmptyListText,
                Text = text
            };

            emptyListLinearContainer.AddChild(noResultText);
        }

        protected override void CreateViewContent()
        {
            // The adapter is created first because SetAdapter below needs it and the paging
            // properties forward to it.
            ListAdapter = new ListAdapter(CreateCell, GetCellHeight);

            var songListColors = SongListColors.GetInstance();

            View.BackgroundColor = songListColors.MainContainerBackground;

            // Each container is created before its hook runs, because the default hooks set its
            // height and would dereference null otherwise.
            HeaderContainer = new UIElementAbsoluteContainer
            {
                WidthMode = SizeMode.MATCH_PARENT,
                HeightMode = SizeMode.WRAP_CONTENT
            };
            View.AddChild(HeaderContainer);

            AddHeaderComponents();

            ItemListElement = new ListElement
            {
                WidthMode = SizeMode.MATCH_PARENT,
                BackgroundColor = songListColors.ListBackground,
                AddSeparator = true,
                SeparatorColor = songListColors.ListSeparator
            };

            ItemListElement.SetAdapter(ListAdapter);
            View.AddChild(ItemListElement);

            FooterContainer = new UIElementAbsoluteContainer
            {
                WidthMode = SizeMode.MATCH_PARENT,
                HeightMode = SizeMode.WRAP_CONTENT,
                Visibility = Visibility.GONE
            };

            View.AddChild(FooterContainer);

            AddFooterComponents();


            // AddEmptyListContainer fills this container before it is added to the view, and it
            // stays hidden until SetEmptyListContainerVisibility(true) is called.
            EmptyListContainer = new UIElementAbsoluteContainer
            {
                WidthMode = SizeMode.MATCH_PARENT,
                Visibility = Visibility.GONE
            };
            AddEmptyListContainer();

            View.AddChild(EmptyListContainer);

            AddAdditionalViewElements();

            // The loading container is built here so that it can be constrained to the list area;
            // because LoadingContainer is then non-null, LoadView's CreateLoader adds no second
            // one.
            LoadingContainer = LoadingContainer = LoadView.CreateLoadingContainer(LoaderStyle);
            LoadingContainer.HeightMode = SizeMode.MATCH_CONSTRAINT;
            View.AddChild(LoadingContainer);

            // Set the constraints.
            var constraintSet = new SCConstraintSet();
            // The set is cloned only after every child has been added, and it is applied once all
            // connections are made.
            constraintSet.Clone(View);

            constraintSet.ConstrainHeight(ItemListElement, -1);

            // The vertical chain attaches the header's top and the footer's bottom with a null
            // target, and the list's bottom to the footer's top; ConnectTopItemList completes the
            // chain at the list's top.
            constraintSet.Connect(HeaderContainer, ConstraintSide.TOP, null, ConstraintSide.TOP);
            constraintSet.Connect(FooterContainer, ConstraintSide.BOTTOM, null, ConstraintSide.BOTTOM);
            constraintSet.Connect(ItemListElement, ConstraintSide.BOTTOM, FooterContainer, ConstraintSide.TOP);

            ConnectTopItemList(constraintSet, ItemListElement, HeaderContainer);

            // The empty-list and loading panels are pinned to the list's top and bottom, so they
            // overlay only the list and leave the header and footer visible.
            constraintSet.Connect(EmptyListContainer, ConstraintSide.TOP, ItemListElement, ConstraintSide.TOP);
            constraintSet.Connect(EmptyListContainer, ConstraintSide.BOTTOM, ItemListElement, ConstraintSide.BOTTOM);
            constraintSet.ConstrainHeight(EmptyListContainer, -1);

            constraintSet.Connect(LoadingContainer, ConstraintSide.TOP, ItemListElement, ConstraintSide.TOP);
            constraintSet.Connect(LoadingContainer, ConstraintSide.BOTTOM, ItemListElement, ConstraintSide.BOTTOM);
            constraintSet.ConstrainHeight(LoadingContainer, -1);

            constraintSet.ApplyTo(View);
        }

        protected override void Dispose(bool disposing)
        {
            // Swapping in empty handlers drops every subscriber while keeping both events
            // invocable without a null check.
            ShowMenuCommand = (a, b) =>
            {
            };

            AlbumClickCommand = (a, b) =>
            {
            };

            base.Dispose(disposing);
        }
    }
}

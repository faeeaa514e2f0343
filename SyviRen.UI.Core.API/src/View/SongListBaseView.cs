/*
 * Lays out a song list screen as a vertical stack of header, list and footer, with a separate
 * empty-list overlay above them. CreateUIElements makes each container, adds it to its parent and
 * then calls the matching virtual hook, so subclasses fill the header, footer and empty state
 * through overrides and can rely on the container property being set. By default the header and
 * footer are collapsed to zero height, the footer and the overlay start hidden, and
 * CreateEmptyListItem is a helper that subclasses use to put a centered image and caption into the
 * overlay.
 */
using SyviRen.UI.Core.API.Controller;
using SyviRen.UI.Core.API.Values.ColorGetters;
using Cyrodor.UI.Core.API.Property.Interface;
using Cyrodor.UI.Core.API.UIElement;
using Cyrodor.UI.Core.API.UIElement.Container;
using Cyrodor.UI.Core.API.View;

namespace SyviRen.UI.Core.API.View
{
    public class SongListBaseView : BaseView, ISongListBaseView
    {
        public IUIElementContainer EmptyListContainer { get; protected set; }
        public IUIElementContainer FooterContainer { get; protected set; }
        public IUIElementContainer HeaderContainer { get; protected set; }
        public IListElement SongListElement { get; protected set; }

        /// <summary>
        /// Called last in CreateUIElements, after EmptyListContainer exists and has been added to
        /// the view, so an override can call CreateEmptyListItem from here.
        /// </summary>
        protected virtual void AddEmptyListContainer()
        {
        }

        /// <summary>
        /// The base version switches the footer from wrap height to a fixed height of zero; an
        /// override that adds content without calling this keeps the wrap height.
        /// </summary>
        protected virtual void AddFooterComponents()
        {
            FooterContainer.HeightMode = SizeMode.Custom;
            FooterContainer.Height = 0;
        }

        protected virtual void AddHeaderComponents()
        {
            HeaderContainer.HeightMode = SizeMode.Custom;
            HeaderContainer.Height = 0;
        }

        /// <summary>
        /// Adds to EmptyListContainer, so it has to run after CreateUIElements has created that
        /// container; each call adds one more centered group of an image and its caption.
        /// </summary>
        protected void CreateEmptyListItem(string image, string text)
        {
            var colors = SongListColors.GetInstance();
            // Takes three quarters of the overlay's width and height and is centered both ways,
            // leaving an equal margin on all sides.
            var emptyElementContainer = new UIElementStackContainer()
            {
                WidthPercent = 0.75f,
                HeightPercent = 0.75f,
                HorizontalLayoutGravity = LayoutGravity.Center,
                VerticalLayoutGravity = LayoutGravity.Center,
                Orientation = Orientation.Vertical
            };
            var emptyListImage = new ImageElement()
            {
                WidthPercent = 0.7f,
                HeightPercent = 0.7f,
                HorizontalLayoutGravity = LayoutGravity.Center,
                Image = 
                    Image.FromResource(
                        image)
            };
            emptyElementContainer.AddChild(emptyListImage);
            var emptyListText = new TextElement()
            {
                WidthMode = SizeMode.Parent,
                HeightMode = SizeMode.Wrap,
                PaddingTop = 20,
                Font = Karaoke.UI.Core.API.Values.Fonts.BOLD.WithSize(25),
                TextColor = colors.EmptyListText,
                Text = text
            };
            emptyElementContainer.AddChild(emptyListText);
            EmptyListContainer.AddChild(emptyElementContainer);
        }

        protected override void CreateUIElements()
        {
            var colors = SongListColors.GetInstance();
            View.BackgroundColor = colors.Background;
            var mainContainer = new UIElementStackContainer()
            {
                Orientation = Orientation.Vertical,
                WidthMode = SizeMode.Parent,
                HeightMode = SizeMode.Parent,
                BackgroundColor = colors.MainContainerBackground
            };
            View.AddChild(mainContainer);
            HeaderContainer = new UIElementAbsoluteContainer()
            {
                WidthMode = SizeMode.Parent,
                HeightMode = SizeMode.Wrap
            };
            mainContainer.AddChild(HeaderContainer);
            // Called right after HeaderContainer is assigned and added to the stack, so an
            // override can add children to it or resize it.
            AddHeaderComponents();
            SongListElement = new ListElement()
            {
                WidthMode = SizeMode.Parent,
                BackgroundColor = colors.ListBackground,
                AddSeparator = true,
                SeparatorColor = colors.ListSeparator
            };
            mainContainer.AddChild(SongListElement);
            // The footer starts hidden, so subclasses have to make it visible themselves if they
            // want it shown.
            FooterContainer = new UIElementAbsoluteContainer()
            {
                WidthMode = SizeMode.Parent,
                HeightMode = SizeMode.Wrap,
                Visibility = Visibility.Gone
            };
            mainContainer.AddChild(FooterContainer);
            AddFooterComponents();
            // Links the list's size to the stack's end with the relation AtEndWithParentAtEnd;
            // this is the only size relation set on the main stack.
            mainContainer.AddSizeRelation(
                SongListElement,
                null,
                SpacingRelation.AtEndWithParentAtEnd
            );
            // Added to the view directly, not to the stack, and sized to the whole view, so it
            // sits over the header and the list; it starts hidden.
            EmptyListContainer = new UIElementAbsoluteContainer()
            {
                WidthMode = SizeMode.Parent,
                HeightMode = SizeMode.Parent,
                Visibility = Visibility.Gone
            };
            View.AddChild(EmptyListContainer);
            AddEmptyListContainer();
        }
    }
}

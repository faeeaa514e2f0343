/*
 * Builds one home-screen section: a title strip and, below it, a horizontally scrolling
 * collection. Both children sit in an absolute container that fills the parent's width and wraps
 * its height. CreateView creates both children, and Dispose later reaches the collection's
 * delegate through CategoryCollection.
 */
using Cyrodor.UI.Core.API.Property.Interface;
using Cyrodor.UI.Core.API.UIElement.Container;
using SyviRen.Core.Component;
using SyviRen.Core.Values;
using SyviRen.Core.Values.ColorGetters.Component;
using Cyrodor.UI.Core.API.Utils;
using Cyrodor.UI.Core.API.UIElement;

namespace SyviRen.Core.View.HomeCollectionViews
{
    public class CategoryView : UIElementAbsoluteContainer, ISectionView
    {
        public ICollectionElement CategoryCollection { get; private set; }
        public SectionTitleElement CategoryTitle { get; private set; }
        public int Position { get; set; }

        public void CreateView(int collectionHeight)
        {
			WidthMode = SizeMode.MatchParent;
			HeightMode = SizeMode.Wrap;

            // The title is inset by twice the home padding on the left, while the collection below
            // uses 1.5 times, so the title starts further in than the first item.
            CategoryTitle = new SectionTitleElement
            {
                WidthMode = SizeMode.MatchParent,
                Height = Dimensions.SECTION_TITLE_HEIGHT,
                PaddingLeft = Dimensions.GetHomePaddingItems() * 2,
                PaddingRight = 15,
            };

			AddChild(CategoryTitle);

            CategoryCollection = new CollectionElement
            {
                WidthMode = SizeMode.MatchParent,
                Height = collectionHeight,
                CollectionType = CollectionType.ListHorizontal,
                InitialPrefetchItemCount = 4,
                SnappingMode = SnappingMode.SnapToPosition,
                PaddingLeft = (int)(Dimensions.GetHomePaddingItems() * 1.5f),
                PaddingRight = (int)(Dimensions.GetHomePaddingItems() * 1.5f),
                VerticalLayoutGravity = LayoutGravity.End,
                HasStableIds = true
            };

			AddChild(CategoryCollection);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The collection's delegate is released only on explicit disposal, before the base
                // container disposes itself.
                CategoryCollection.CollectionDelegate.Dispose();
            }

            base.Dispose(disposing);
        }
    }
}

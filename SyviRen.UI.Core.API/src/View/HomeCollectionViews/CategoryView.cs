/*
 * Builds one home-screen section: a title across the top and a horizontal collection that snaps
 * item by item, pinned to the bottom, with a height the caller chooses. CreateView must run before
 * Dispose, because Dispose reaches CategoryCollection's delegate without a null check. Disposing
 * releases that delegate before the base container.
 */
using SyviRen.UI.Core.API.Component;
using SyviRen.UI.Core.API.Values;
using Cyrodor.UI.Core.API.Property.Interface;
using Cyrodor.UI.Core.API.UIElement;
using Cyrodor.UI.Core.API.UIElement.Container;

namespace SyviRen.UI.Core.API.View.HomeCollectionViews
{
	public class CategoryView : UIElementAbsoluteContainer, ISectionView
	{
		//Components
		public ICollectionElement CategoryCollection { get; private set; }
		public SectionTitleElement CategoryTitle { get; private set; }
		public int Position { get; set; }

		public void CreateView(int collectionHeight)
		{
			//Element Container
			WidthMode = SizeMode.Fill;
			// The height wraps the children, so the section grows with the title height and the
			// collectionHeight passed in.
			HeightMode = SizeMode.ContentWrap;

			//Section Title       
			CategoryTitle = new SectionTitleElement()
			{
				WidthMode = SizeMode.Fill,
				Height = Dimensions.SECTION_TITLE_HEIGHT,
				PaddingLeft = Dimensions.GetHomePaddingItems() * 2,
				PaddingRight = 15

			};

			AddChild(CategoryTitle);

			//Category collection
			CategoryCollection = new CollectionElement()
			{
				WidthMode = SizeMode.Fill,
				Height = collectionHeight,
				CollectionType = CollectionType.Horizontal,
				InitialPrefetchItemCount = 4,
				SnappingMode = SnappingMode.Item,
				PaddingLeft = (int)(Dimensions.GetHomePaddingItems() * 1.5f),
				PaddingRight = (int)(Dimensions.GetHomePaddingItems() * 1.5f),
				VerticalLayoutGravity = LayoutGravity.Bottom,
				HasStableIds = true
			};

			// The collection's side padding is 1.5 times the home padding, while the title uses
			// twice it, truncated to int: a padding of 11 gives 16 here against 22 for the title.
			AddChild(CategoryCollection);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				CategoryCollection.CollectionDelegate.Dispose();
			}

			base.Dispose(disposing);
		}
	}
}

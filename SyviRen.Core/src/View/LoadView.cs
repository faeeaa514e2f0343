/*
 * Gives list and collection screens a shared loading overlay. The sealed CreateUIElements calls
 * the subclass's CreateViewContent first and then CreateLoader. CreateLoader adds a full-size,
 * initially Gone container with a centered loader in the LoaderStyle colors, unless a subclass
 * already set LoadingContainer. ChangeLoaderVisibility then shows or hides it.
 */
using Cyrodor.UI.Core.API.View;
using Cyrodor.UI.Core.API.UIElement;
using Cyrodor.UI.Core.API.UIElement.Container;
using Cyrodor.UI.Core.API.Behavior.Style;
using Cyrodor.UI.Core.API.Property.Interface;
using SyviRen.Core.Controller;


namespace SyviRen.Core.View
{
	// Common load view for CollectionElements/ListElements
	public abstract class LoadView: BaseView, ILoadView
	{
		/// <summary>
		/// Requires LoadingContainer, which CreateUIElements guarantees once it has run.
		/// </summary>
		public void ChangeLoaderVisibility(bool visible)
		{
			LoadingContainer.Visibility = visible ? Visibility.Visible : Visibility.Gone;
		}

		protected IUIElementContainer LoadingContainer { get; set; }

		protected static IUIElementContainer CreateLoadingContainer(ILoadingBehaviourStyle style)
		{
            var container = new UIElementAbsoluteContainer
            {
                HeightMode = SizeMode.MatchParent,
                WidthMode = SizeMode.MatchParent,
                EnableClick = true,
                BackgroundColor = style.BackgroundColor,
                Visibility = Visibility.Gone
            };
            var loader = new LoaderElement
            {
                HorizontalLayoutGravity = LayoutGravity.Center,
                VerticalLayoutGravity = LayoutGravity.Center,
                Color = style.LoaderColor
            };
            container.AddChild(loader);
            return container;
		}

		/// <summary>
		/// The null check lets a subclass build and place its own container in CreateViewContent
		/// without getting a second one.
		/// </summary>
		protected void CreateLoader()
		{
			if (LoadingContainer == null) { 
				LoadingContainer = CreateLoadingContainer(LoaderStyle);
				this.View.AddChild (LoadingContainer);
			}
		}

		protected abstract void CreateViewContent();

		protected abstract ILoadingBehaviourStyle LoaderStyle { get; }

		protected sealed override void CreateUIElements()
		{
			CreateViewContent();
			CreateLoader();
		}
	}
}

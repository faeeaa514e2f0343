/*
 * Base for views that show a loading overlay: subclasses build their content and supply a loader
 * style. CreateUIElements cannot be overridden, and it always builds the content first, then makes
 * sure a loading container exists. The overlay is a full-size, click-enabled container with the
 * style's background and a centred loader, and it stays hidden until ChangeLoaderVisibility(true)
 * is called.
 */
using Cyrodor.UI.Core.API.Behavior.Style;
using Cyrodor.UI.Core.API.Navigation;
using Cyrodor.UI.Core.API.Property.Interface;
using Cyrodor.UI.Core.API.UIElement;
using Cyrodor.UI.Core.API.UIElement.Container;
using Cyrodor.UI.Core.API.View;

namespace SyviRen.UI.Core.API.View
{
    public abstract class LoadView : BaseView, ILoadView
    {
        protected abstract ILoadingBehaviourStyle LoaderStyle { get; }

        protected abstract void CreateViewContent();

        /// <summary>
        /// Relies on LoadingContainer being set, which CreateUIElements guarantees once it has run.
        /// </summary>
        public void ChangeLoaderVisibility(bool visible)
        {
            LoadingContainer.Visibility = visible ? Visibility.VISIBLE : Visibility.GONE;
        }

        protected IUIElementContainer LoadingContainer { get; set; }

        protected static IUIElementContainer CreateLoadingContainer(ILoadingBehaviourStyle style)
        {
            var loaderContainer = new UIElementAbsoluteContainer
            {
                HeightMode = SizeMode.MatchParent,
                WidthMode = SizeMode.MatchParent,
                EnableClick = true,
                BackgroundColor = style.BackgroundColor,
                Visibility = Visibility.GONE
            };

            var loader = new LoaderElement
            {
                HorizontalLayoutGravity = LayoutGravity.Center,
                VerticalLayoutGravity = LayoutGravity.Center,
                Color = style.LoaderColor
            };

            loaderContainer.AddChild(loader);

            return loaderContainer;
        }

        protected void CreateLoader()
        {
            // Builds and adds a container only when the subclass did not make its own during
            // CreateViewContent.
            if (LoadingContainer == null)
            {
                LoadingContainer = CreateLoadingContainer(LoaderStyle);
                View.AddChild(LoadingContainer);
            }
        }

        protected sealed override void CreateUIElements()
        {
            CreateViewContent();
            CreateLoader();
        }
    }
}

/*
 * Shows a full-size overlay with a centered loader over the parent container while a bound model
 * reports Loading, and hides it for any other status. OnCreate builds the overlay and adds it to
 * the parent. Status changes that arrive before OnCreate, or after Dispose has cleared the
 * overlay, are ignored. Dispose removes the overlay from the parent and disposes it. Colors come
 * from the shared static Style unless a style is passed to the constructor.
 */
using System;
using System.Linq.Expressions;
using Cyrodor.UI.Core.API.Behavior.Style;
using Cyrodor.UI.Core.API.Graphic;
using Cyrodor.UI.Core.API.Property.Interface;
using Cyrodor.UI.Core.API.UIElement;
using Cyrodor.UI.Core.API.UIElement.Container;
using Cyrodor.UI.Core.API.Utils;
using Cyrodor.UI.Core.API.ViewModel;

namespace Cyrodor.UI.Core.API.Behavior
{
    public class LoadingBehavior: IBehavior, IDisposable, ILoadingBehaviourStyle
    {
        public IUIElementContainer Parent { get; }

        public static ILoadingBehaviourStyle Style { get; } = new LoadingBehaviourStyle();
        /// <summary>
        /// Copied from the shared Style when the instance is created, so changing these
        /// per-instance colors leaves Style untouched.
        /// </summary>
        public Color BackgroundColor { get; set; } = Style.BackgroundColor;
        public Color LoaderColor { get; set; } = Style.LoaderColor;
        private UIElementAbsoluteContainer container;

        public LoadingBehavior(IUIElementContainer parent)
        {
            Parent = parent;
        }

        public LoadingBehavior(IUIElementContainer parent, ILoadingBehaviourStyle loadingStyle)
        {
            Parent = parent;
            // The given style's colors replace the Style defaults set by the initializers.
            BackgroundColor = loadingStyle.BackgroundColor;
            LoaderColor = loadingStyle.LoaderColor;
        }
        
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        public void DoBinding(Binding bindingView)
        {
            // The bound status is nullable, so OnStatusChanged also receives null when no status
            // is available.
            bindingView.Bind<ILoadable, LoadingStatus?>(model => model.Status, OnStatusChanged);
        }
        
        public void OnCreate()
        {
            container = new UIElementAbsoluteContainer
            {
                HeightMode = SizeMode.MatchParent,
                WidthMode = SizeMode.MatchParent,
                EnableClick = true,
                BackgroundColor = BackgroundColor
            };
            
            var loader = new LoaderElement
            {
                HorizontalLayoutGravity = LayoutGravity.Center,
                VerticalLayoutGravity = LayoutGravity.Center,
                Color = LoaderColor
            };
            container.AddChild(loader);
            
            Parent.AddChild(container);
        }
        
        public void Pause()
        {
            
        }
        
        public void PauseTransitionComplete()
        {
            
        }
        
        public void Resume()
        {
            
        }
        
        public void ResumeTransitionComplete()
        {
            
        }

        protected virtual void Dispose(bool disposing)
        {
            // Nulling the overlay after removal makes every Dispose call after the first a no-op.
            if (disposing && container != null)
            {
                Parent.RemoveChild(container);
                container.Dispose();
                container = null;
            };
        }
        private void OnStatusChanged(LoadingStatus? old, LoadingStatus? value) {
            if (container != null) {
                // Only Loading shows the overlay; Done, Unsetted and null all hide it.
                container.Visibility = value == LoadingStatus.Loading ? Visibility.Visible : Visibility.Gone;
            }
        }
    }
}

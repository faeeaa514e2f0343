/*
 * A full-window layer that places its children as an absolute container does. It adds a foreground
 * window implementor for click pass-through and status bar hiding. Its default style makes it fill
 * its parent in both directions.
 */
using Cyrodor.UI.Core.API.Factory;
using Cyrodor.UI.Core.API.Property.Interface;
using Cyrodor.UI.Core.API.Property.Interface.Implementor;
using Cyrodor.UI.Core.API.Style;
using Cyrodor.UI.Core.API.Style.Interface.Implementor;

namespace Cyrodor.UI.Core.API.UIElement.Container
{
    /// <summary>
    /// Layer of the main window; its children are placed like those of an absolute container.
    /// </summary>
    public class UIForegroundWindow : UIElementAbsoluteContainer, IUIForegroundWindow
    {
        /// <summary>
        /// Hides the base Style, so the parameterless constructor sizes the layer to match its
        /// parent on both axes; a style passed to the other constructor replaces these defaults.
        /// </summary>
        public new static IUIElementStyleProxy Style { get; } = new UIElementStyle
        {
            WidthMode = SizeMode.MatchParent,
            HeightMode = SizeMode.MatchParent
        };

        private IUIForegroundWindowPropertyImp foregroundWindowImp;

        public UIForegroundWindow() : this(Style)
        {
        }

        public UIForegroundWindow(IUIElementStyleProxy style) : base(typeof(IUIElementStyleImplementor), style)
        {
            // Made after the absolute container is built, so the container implementor and the
            // foreground implementor are bound to the same element.
            foregroundWindowImp = PropertyImplementorFactory.Instance.MakeProperty<IUIForegroundWindowPropertyImp>(this);
        }

        public ClickPassThrough ClickPassThrough
        {
            get => foregroundWindowImp.ClickPassThrough;
            set => foregroundWindowImp.ClickPassThrough = value;
        }

        public bool HideStatusBar
        {
            get => foregroundWindowImp.HideStatusBar;
            set => foregroundWindowImp.HideStatusBar = value;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Released before the containers below it in the base chain release the children
                // and the native view.
                foregroundWindowImp?.Dispose();
                foregroundWindowImp = null;
            }

            base.Dispose(disposing);
        }
    }
}

/*
 * Style proxy carrying the full element style, visibility, spacing and layout properties, which it
 * can copy onto a platform style implementor.
 */
namespace Cyrodor.UI.Core.API.Style
{
    using Property.Interface;
    using UIElement;
    using Graphic;
    using Interface.Implementor;

    public interface IUIElementStyleProxy : Interface.IUIElementStyle, IGraphicProperty, IVisibilityProperty, IPaddingProperty, IMarginProperty, ILayoutParams
    {
        void ApplyToImplementor(IUIElementStyleImplementor styleImplementor);
    }
}

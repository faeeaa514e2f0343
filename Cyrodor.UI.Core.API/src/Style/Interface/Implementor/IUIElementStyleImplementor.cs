/*
 * Platform counterpart of the style proxy: the same style, visibility, spacing and layout members,
 * bound to an element and disposable.
 */
using System;

using Cyrodor.UI.Core.API.Property.Interface;
using Cyrodor.UI.Core.API.UIElement;

namespace Cyrodor.UI.Core.API.Style.Interface.Implementor
{
    public interface IUIElementStyleImplementor : IUIElementStyle, IGraphicProperty, IVisibilityProperty, IPaddingProperty, IMarginProperty, ILayoutParams, IDisposable
    {
        IUIElement Element { get; set; }
    }
}

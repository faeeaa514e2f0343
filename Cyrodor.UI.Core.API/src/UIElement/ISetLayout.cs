/*
 * Internal hook that gives an element its layout implementation and its parent container.
 */
using Cyrodor.UI.Core.API.Property.Interface;
using Cyrodor.UI.Core.API.UIElement.Container;

namespace Cyrodor.UI.Core.API.UIElement
{
    internal interface ISetLayout
    {
        ILayoutProperty LayoutImp { get; set; }

        void SetParent(IUIElementContainer parent);
    }
}

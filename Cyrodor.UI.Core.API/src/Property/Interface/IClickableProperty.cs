/*
 * Click handling with an on/off switch and two handler shapes: a bare Action, or one that receives
 * the element and event args. Both default useGlobalDebouncer to true.
 */
using System;
using Cyrodor.UI.Core.API.UIElement;

namespace Cyrodor.UI.Core.API.Property.Interface
{
    public interface IClickableProperty
    {
        bool EnableClick { get; set; }

        void SetClickAction(Action clickAction, bool useGlobalDebouncer = true);

        void SetClickAction(Action<IUIElement, EventArgs> clickAction, bool useGlobalDebouncer = true);
    }
}

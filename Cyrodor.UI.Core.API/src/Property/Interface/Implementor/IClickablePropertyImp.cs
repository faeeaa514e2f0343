/*
 * Platform-side click support: an enable flag and two handler overloads, parameterless or
 * receiving element and event args.
 */
using System;

using Cyrodor.UI.Core.API.UIElement;

namespace Cyrodor.UI.Core.API.Property.Interface.Implementor
{
    public interface IClickablePropertyImp : IPropertyImplementor
    {
        bool EnableClick { get; set; }

        void SetClickAction(Action clickAction);
        void SetClickAction(Action<IUIElement, EventArgs> clickAction);
    }
}

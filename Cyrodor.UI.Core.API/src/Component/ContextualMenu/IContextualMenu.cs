/*
 * Declares a disposable contextual menu with an anchor, colors, a content view and a canvas.
 * ShowMenu, HideMenu (optionally animated) and Reset control it, while IsHidden and the
 * OnMenuHidden event report its visibility.
 */
using System;
using Cyrodor.UI.Core.API.Graphic;
using Cyrodor.UI.Core.API.UIElement;
using Cyrodor.UI.Core.API.UIElement.Container;

namespace Cyrodor.UI.Core.API.Component.ContextualMenu
{
    public interface IContextualMenu : IDisposable
    {
        IUIElementContainer ContextualMenuContainer { get; }
        bool IsHidden { get; }

        IAnchor Anchor { get; set; }
        Color BackgroundColor { get; set; }
        IUIElement ContextualMenuView { get; set; }
        Color FadeColor { get; set; }
        /// <summary>
        /// Write-only: the canvas can be assigned through this interface but not read back.
        /// </summary>
        IUIElementContainer MenuCanvas { set; }

        event EventHandler OnMenuHidden;
        void HideMenu(bool isAnimated);
        void Reset();
        void ShowMenu();
    }
}

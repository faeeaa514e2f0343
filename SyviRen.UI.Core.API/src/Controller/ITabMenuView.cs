/*
 * Declares the tab menu view: four tab items, an overlay menu, containers for tabs, titles and
 * content, and a banner ad element with its size.
 */
using SyviRen.UI.Core.API.Component;
using Cyrodor.UI.Core.API.Structure;
using Cyrodor.UI.Core.API.UIElement;
using System;
using Cyrodor.UI.Core.API.UIElement.Container;
using Cyrodor.UI.Core.API.View;

namespace SyviRen.UI.Core.API.Controller
{
    public interface ITabMenuView : IViewHolder, IDisposable
    {
        /// <summary>
        /// This property is write-only, so the current visibility cannot be read back through this
        /// interface.
        /// </summary>
        bool BannerAdVisibility { set; }
        IBannerAdElement BannerAdElement { get; }
        Size BannerAdSize { get; }
        ITabMenuItem HomeTab { get; }
        ITabMenuItem MyKaraokeTab { get; }
        IOverlayMenuView OverlayMenu{ get; }
        ITabMenuItem PlayerTab { get; }
        ITabMenuItem SearchTab { get; }
        IUIElement ShrinkTabContainerView { get; }
        IUIElementContainer TabContainer { get; }
        IUIElementContainer TabTitleContainer { get; }
        IUIElementContainer ViewContainer { get; }
    }
}

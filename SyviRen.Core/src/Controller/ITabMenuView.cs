/*
 * Declares the tab menu shell: four tab items, containers for the tabs, titles and active view, a
 * shrinkable tab container, an overlay menu and a banner ad element.
 */
using Cyrodor.UI.Core.API.Structure;
using Cyrodor.UI.Core.API.UIElement;
using Cyrodor.UI.Core.API.View;
using SyviRen.Core.Component;
using Cyrodor.UI.Core.API.UIElement.Container;

namespace SyviRen.Core.Controller
{
    public interface ITabMenuView : IViewHolder
    {
        IBannerAdElement BannerAdElement { get; }
        Size BannerAdSize { get; }

        ITabMenuItem HomeTab { get; }

        ITabMenuItem MyKaraokeTab { get; }

        IOverlayMenuView OverlayMenu { get; }

        ITabMenuItem PlayerTab { get; }

        ITabMenuItem SearchTab { get; }

        IUIElement ShrinkTabContainerView { get; }

        IUIElementContainer TabContainer { get; }

        IUIElementContainer TabTitleContainer { get; }

        IUIElementContainer ViewContainer { get; }

        /// <summary>
        /// The property is write-only, so whoever toggles the banner tracks its state, while
        /// BannerAdSize is only read from the view.
        /// </summary>
        bool BannerAdVisibility { set; }
    }
}

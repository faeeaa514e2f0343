/*
 * Abstract base for the tab menu screen. It holds the tab items, containers, banner ad element and
 * overlay menu that subclasses populate. CreateViewContent builds the overlay menu and then calls
 * the subclass's CreateLayout. Setting BannerAdVisibility posts the change to the UI thread queue,
 * and the change reaches SetBannerAdVisibility only when the value actually differs and the view
 * has not been disposed.
 */
using System;
using SyviRen.UI.Core.API.Component;
using SyviRen.UI.Core.API.Controller;
using SyviRen.UI.Core.API.Values.ColorGetters;
using Cyrodor.UI.Core.API.Behavior.Style;
using Cyrodor.UI.Core.API.Service;
using Cyrodor.UI.Core.API.Structure;
using Cyrodor.UI.Core.API.Threading;
using Cyrodor.UI.Core.API.UIElement;
using Cyrodor.UI.Core.API.UIElement.Container;
using Strings = SyviRen.UI.Core.Resources.Strings;

namespace SyviRen.UI.Core.API.View
{
    public abstract class TabMenuBaseView : LoadView, Controller.ITabMenuView
    {
        #region Fields

        private readonly ILayerService layerService;
        private readonly IUIThreadQueue uiThread;
        /// <summary>
        /// Set in Dispose and checked inside posted callbacks, so a visibility change still queued
        /// after disposal does nothing.
        /// </summary>
        private bool disposed;
        /// <summary>
        /// Starts true, so a layout built before any setter call reserves room for the banner.
        /// </summary>
        private bool bannerAdVisibility = true;

        #endregion

        #region Properties

        public abstract Size BannerAdSize { get; protected set; }

        protected override ILoadingBehaviourStyle LoaderStyle { get; } = TabMenuColors.GetInstance().LoadingStyle;

        public IBannerAdElement BannerAdElement { get; protected set; }

        public bool BannerAdVisibility
        {
            protected get => bannerAdVisibility;
            // The field updates only when the posted action runs, so reading the value right after
            // setting it can return the old value. The comparison also happens at that later
            // point.
            set
            {
                uiThread.Post(() =>
                {
                    if (disposed)
                        return;

                    if (bannerAdVisibility != value)
                    {
                        bannerAdVisibility = value;
                        SetBannerAdVisibility(value);
                    }
                });
            }
        }

        public ITabMenuItem HomeTab { get; protected set; }

        public ITabMenuItem MyKaraokeTab { get; protected set; }

        public IOverlayMenuView OverlayMenu { get; protected set; }

        public ITabMenuItem PlayerTab { get; protected set; }

        public ITabMenuItem SearchTab { get; protected set; }
        
        public IUIElement ShrinkTabContainerView { get; protected set; }

        public IUIElementContainer TabContainer { get; protected set; }

        public IUIElementContainer TabTitleContainer { get; protected set; }

        public IUIElementContainer ViewContainer { get; protected set; }

        #endregion

        #region Constructors

        protected TabMenuBaseView(ILayerService layerService, IUIThreadQueue uiThread)
        {
            // Both services are required; a null argument throws here rather than on first use.
            this.layerService = layerService ?? throw new ArgumentNullException(nameof(layerService));
            this.uiThread = uiThread ?? throw new ArgumentNullException(nameof(uiThread));
        }

        #endregion

        #region Methods
        protected override void CreateViewContent()
        {
            // The overlay menu is created before the subclass layout.
            OverlayMenu = new OverlayMenuView(layerService);
            OverlayMenu.CreateView();
            CreateLayout();
        }

        protected abstract void SetBannerAdVisibility(bool visible);

        protected abstract void CreateLayout();

        protected override void Dispose(bool disposing)
        {
            // The base disposal runs first, then the flag is set so later UI-thread callbacks skip
            // their work.
            base.Dispose(disposing);
            disposed = true;
        }

        #endregion
    }
}

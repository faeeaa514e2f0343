/*
 * Manages the layer named "preroll_layer". The AdContainer getter builds its contents lazily
 * through the UI thread queue: a translucent black backdrop with a centered loader, added once per
 * instance, then a full-size absolute container on top. Show and Hide toggle the layer through the
 * same queue. Reset disposes and drops the container so the next read builds a new one, and
 * Dispose runs Reset.
 */
using System;
using SyviRen.UI.Core.API.Values;
using Cyrodor.UI.Core.API.Service;
using Cyrodor.UI.Core.API.Threading;
using Cyrodor.UI.Core.API.UIElement;
using Cyrodor.UI.Core.API.UIElement.Container;

namespace SyviRen.UI.Core.Implementation
{

    public class PrerollLayerManager : IPrerollLayerManager, IDisposable
    {
        private readonly ILayerService layerService;

        private readonly IUIThreadQueue uiThread;
        private IUIElementContainer adContainer;
        /// <summary>
        /// Set once the backdrop and loader are added and never cleared, so a rebuild after Reset
        /// adds only a new ad container.
        /// </summary>
        private bool backdropAdded;

        public PrerollLayerManager(ILayerService layerService, IUIThreadQueue uiThread)
        {
            this.layerService = layerService ?? throw new ArgumentNullException(nameof(layerService));
            this.uiThread = uiThread ?? throw new ArgumentNullException(nameof(uiThread));
        }

        public IUIElementContainer AdContainer
        {
            get
            {
                // A null field is the only trigger for building, so after Reset the next read adds
                // a fresh container to the layer.
                if (this.adContainer == null)
                {
                    this.uiThread.Call(() =>
                    {
                        IUIForegroundWindow statusUiWindow = this.layerService.GetLayer("preroll_layer");

                        // This guard stops repeated rebuilds from stacking extra overlays and
                        // loaders in the layer.
                        if (!this.backdropAdded)
                        {
                            var overlay = new UIElement
                            {
                                HeightMode = Cyrodor.UI.Core.API.Property.Interface.SizeMode.FILL_PARENT,
                                WidthMode = Cyrodor.UI.Core.API.Property.Interface.SizeMode.FILL_PARENT,
                                BackgroundColor = Colors.BlackAlpha60
                            };
                            statusUiWindow.AddChild(overlay);

                            var loader = new LoaderElement
                            {
                                VerticalLayoutGravity = Cyrodor.UI.Core.API.Property.Interface.LayoutGravity.CENTER,
                                HorizontalLayoutGravity = Cyrodor.UI.Core.API.Property.Interface.LayoutGravity.CENTER
                            };
                            statusUiWindow.AddChild(loader);
                            this.backdropAdded = true;
                        }

                        // Added after the overlay and loader, so it is the layer's last child.
                        this.adContainer = new UIElementAbsoluteContainer()
                        {
                            HeightMode = Cyrodor.UI.Core.API.Property.Interface.SizeMode.FILL_PARENT,
                            WidthMode = Cyrodor.UI.Core.API.Property.Interface.SizeMode.FILL_PARENT
                        };
                        statusUiWindow.AddChild(this.adContainer);
                    });
                }

                return this.adContainer;
            }
        }
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
        public void Hide()
        {
            this.uiThread.Call(() => this.layerService.HideLayer("preroll_layer"));
        }
        public void Reset()
        {
            // Clearing the field after disposal is what lets AdContainer rebuild; calling Reset
            // twice is harmless because of the null check.
            this.adContainer?.Dispose();
            this.adContainer = null;
        }
        public void Show()
        {
            this.uiThread.Call(() => this.layerService.ShowLayer("preroll_layer"));
        }

        /// <summary>
        /// Only a true argument releases the container; with false nothing is done.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                this.Reset();
            }
        }
    }
}

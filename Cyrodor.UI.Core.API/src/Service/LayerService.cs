/*
 * Manages named layers and one main layer on top of a main window. Keyed layers are registered
 * through AddLayer, start hidden, and are then filled, shown and hidden by key. Lookups with an
 * unknown key do nothing or return null. SetMainLayout installs the main layer and its layout.
 * Reset removes and disposes both the keyed layers and the main layer, and Dispose runs Reset.
 */
using System;
using System.Collections.Generic;
using Cyrodor.UI.Core.API.LayoutCreator;
using Cyrodor.UI.Core.API.Property.Interface;
using Cyrodor.UI.Core.API.UIElement;
using Cyrodor.UI.Core.API.UIElement.Container;

namespace Cyrodor.UI.Core.API.Service
{
    public class LayerService : ILayerService
    {
        public IUIMainWindow MainWindow { get; }

        public IUIForegroundWindow MainLayer { get; protected set; }

        public IMainLayerLayout MainLayerLayout { get; private set; }

        public LayerService(IUIMainWindow mainWindow)
        {
            MainWindow = mainWindow ?? throw new ArgumentNullException(nameof(mainWindow));
        }

        /// <summary>
        /// Maps each key to one layer; the service disposes the layers held here when RemoveLayers
        /// runs.
        /// </summary>
        private readonly Dictionary<string, IUIForegroundWindow> layersDictionary = new Dictionary<string, IUIForegroundWindow>();

        public bool AddLayer(string layerKey, IUIForegroundWindow layer)
        {
            // A duplicate key returns false without replacing the existing layer or touching the
            // window.
            if (layersDictionary.ContainsKey(layerKey))
            {
                return false;
            }
            layersDictionary.Add(layerKey, layer);
            // New layers start Gone, so adding one changes nothing on screen until ShowLayer is
            // called.
            layer.Visibility = Visibility.Gone;
            MainWindow.AddLayer(layer);
            return true;
        }

        public void AddToLayer(string layerKey, IUIElement element)
        {
            layersDictionary.TryGetValue(layerKey, out var layer);
            layer?.AddChild(element);
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        
        public IUIForegroundWindow GetLayer(string layerKey)
        {
            layersDictionary.TryGetValue(layerKey, out var layer);
            return layer;
        }

        public void HideLayer(string layerKey)
        {
            layersDictionary.TryGetValue(layerKey, out var layer);
            if (layer != null)
            {
                // Hiding sets Invisible, which is a different state from the Gone used when a
                // layer is added.
                layer.Visibility = Visibility.Invisible;
            }
        }

        public void RemoveLayers()
        {
            // Each layer is taken off the window before it is disposed; the dictionary is cleared
            // after the loop because a Dictionary cannot be modified while it is being enumerated.
            foreach (var layer in layersDictionary)
            {
                MainWindow.RemoveLayer(layer.Value);
                layer.Value.Dispose();
            }

            layersDictionary.Clear();
        }

        public void Reset()
        {
            RemoveLayers();
            // The layout's parts are disposed before the main layer itself is removed from the
            // window and disposed.
            MainLayerLayout?.Header?.Dispose();
            MainLayerLayout?.ViewContainer.Dispose();
            MainLayerLayout = null;
            if (MainLayer != null)
            {
                MainWindow.RemoveLayer(MainLayer);
            }
            MainLayer?.Dispose();
            MainLayer = null;
        }

        /// <summary>
        /// Adds the layer to the window without removing any earlier main layer; only Reset removes
        /// one.
        /// </summary>
        public void SetMainLayout(IMainLayerLayout mainLayout, IUIForegroundWindow mainlayer)
        {
            MainLayer = mainlayer;
            MainWindow.AddLayer(MainLayer);
            MainLayerLayout = mainLayout;
            MainLayerLayout?.AddToMainLayer(MainLayer);
        }

        public void SetupDefaultLayer()
        {
            SetMainLayout(new DefaultMainLayerLayout(), new UIForegroundWindow());
        }

        public void ShowLayer(string layerKey)
        {
            layersDictionary.TryGetValue(layerKey, out var layer);
            if (layer != null)
            {
                layer.Visibility = Visibility.Visible;
            }
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                Reset();
            }
        }
    }
}

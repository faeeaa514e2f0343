using System;
using SyviRen.Core.Values;
using Cyrodor.UI.Core.API.Property.Interface;
using Cyrodor.UI.Core.API.Threading;
using Cyrodor.UI.Core.API.Service;
using Cyrodor.UI.Core.API.UIElement;
using Cyrodor.UI.Core.API.UIElement.Container;

namespace SyviRen.Core.Ads
{
	/// <summary>
	/// Owns the preroll overlay layer: a dimmed backdrop, a loading spinner and a full-screen
	/// container that receives the ad view.
	/// </summary>
	public class PrerollLayerManager : IPrerollLayerManager, IDisposable
	{
		private const string PrerollLayer = "preroll_layer";

		private readonly ILayerService layerService;
		private readonly IUIThreadQueue uiThread;
		private IUIElementContainer adContainer;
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
				// The layer content is created on the UI thread the first time the container is
				// requested. The three children are added in this order; after a Reset only the
				// container is added again.
				if (adContainer == null)
				{
					uiThread.Call(() =>
					{
						var layer = layerService.GetLayer(PrerollLayer);
						if (!backdropAdded)
						{
							layer.AddChild(new UIElement
							{
								HeightMode = SizeMode.MatchParent,
								WidthMode = SizeMode.MatchParent,
								BackgroundColor = Colors.BlackAlpha60
							});

							layer.AddChild(new LoaderElement
							{
								VerticalLayoutGravity = LayoutGravity.Center,
								HorizontalLayoutGravity = LayoutGravity.Center
							});
							backdropAdded = true;
						}

						adContainer = new UIElementAbsoluteContainer
						{
							HeightMode = SizeMode.MatchParent,
							WidthMode = SizeMode.MatchParent,
						};
						layer.AddChild(adContainer);
					});
				}
				return adContainer;
			}
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		public void Hide()
		{
			uiThread.Call(() => layerService.HideLayer(PrerollLayer));
		}

		/// <summary>
		/// Only the ad container is disposed here. The next access to AdContainer adds a fresh
		/// container to the layer.
		/// </summary>
		public void Reset()
		{
			adContainer?.Dispose();
			adContainer = null;
		}

		public void Show()
		{
			uiThread.Call(() => layerService.ShowLayer(PrerollLayer));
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

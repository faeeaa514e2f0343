/*
 * Shared base for the tab menu screen: CreateViewContent creates and builds the overlay menu, then
 * calls the subclass's CreateLayout to place tabs, containers and the banner ad.
 * BannerAdVisibility changes are posted to the UI thread queue and handed to the subclass's
 * SetBannerAdVisibility.
 */
using System;

using SyviRen.Core.Component;
using SyviRen.Core.Controller;
using SyviRen.Core.Values.ColorGetters;
using Cyrodor.UI.Core.API.Behavior.Style;
using Cyrodor.UI.Core.API.Utils;
using Cyrodor.UI.Core.API.Structure;
using Cyrodor.UI.Core.API.Threading;
using Cyrodor.UI.Core.API.Service;
using Cyrodor.UI.Core.API.UIElement;
using Cyrodor.UI.Core.API.UIElement.Container;

namespace SyviRen.Core.View
{
	public abstract class TabMenuBaseView : LoadView, ITabMenuView
	{
		public abstract Size BannerAdSize { get; protected set; }
		public IBannerAdElement BannerAdElement { get; protected set; }

		/// <summary>
		/// Setting queues the change instead of applying it, so the stored value (default true) and
		/// the protected getter report the old value until the posted action runs; that action
		/// ignores calls made after disposal and repeats of the current value.
		/// </summary>
		public bool BannerAdVisibility
		{
			protected get => bannerAdVisibility;
			set
			{
				uiThread.Post(() =>
				{
					if (disposed)
						return;
					else if (bannerAdVisibility == value)
						return;

					bannerAdVisibility = value;
				
					SetBannerAdVisibility(value);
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

		protected override ILoadingBehaviourStyle LoaderStyle { get; } = TabMenuColors.GetInstance().LoadingStyle;
		private readonly ILayerService layerService;
		private readonly IUIThreadQueue uiThread;
		private bool bannerAdVisibility = true;
		bool disposed;

		protected TabMenuBaseView(ILayerService layerService, IUIThreadQueue uiThread)
		{
			this.layerService = layerService ?? throw new ArgumentNullException(nameof(layerService));
			this.uiThread = uiThread ?? throw new ArgumentNullException(nameof(uiThread));
		}

		protected override void CreateViewContent()
		{
			OverlayMenu = new OverlayMenuView(layerService);
			OverlayMenu.CreateView();
			CreateLayout();
		}

		protected abstract void CreateLayout();
		protected abstract void SetBannerAdVisibility(bool visible);

		protected override void Dispose(bool disposing)
		{
			base.Dispose(disposing);
            // Set after base disposal, so any visibility change still waiting in the UI thread
            // queue returns without touching the disposed view.
            disposed = true;
		}
	}
}

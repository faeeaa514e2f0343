/*
 * Wraps a platform banner-ad implementation, obtained from the property implementor factory, in a
 * layout container. Show, hide, initialize and load calls are forwarded to that implementation,
 * and its ad events are relayed through this element's own OnBannerAdEvent. Events only start
 * arriving here after Initialize, because that is where the relay is subscribed. Disposing
 * unsubscribes the relay and disposes the implementation.
 */
using Cyrodor.UI.Core.API.Enums;
using Cyrodor.UI.Core.API.Factory;
using Cyrodor.UI.Core.API.UIElement;
using Cyrodor.UI.Core.API.UIElement.Container;
using System;
using System.Collections.Generic;

namespace SyviRen.UI.Core.API.Component
{
    public interface IBannerAdElement : IBannerAdProperty
    {

    }

    public class BannerAdElement : UIElementAbsoluteContainer, IBannerAdElement
    {
        private readonly IBannerAdPropertyImp bannerAdImp;

        public BannerAdElement()
        {
            bannerAdImp = PropertyImplementorFactory.Instance.MakeProperty<IBannerAdPropertyImp>(this);
        }

        public Cyrodor.UI.Core.API.Property.Interface.INativeProperty Element { get; set; }

        public bool IsDisposed { get; private set; } = false;

        public event Action<BannerAdEvent> OnBannerAdEvent;

        public void HideAd()
        {
            bannerAdImp.HideAd();
        }

        public void ShowAd()
        {
            bannerAdImp.ShowAd();
        }

        public void Initialize(int width, int height, string adUnit)
        {
            bannerAdImp.Initialize(width, height, adUnit);
            // The relay is subscribed here and not in the constructor, so each call to Initialize
            // adds the handler once more.
            bannerAdImp.OnBannerAdEvent += OnBannerAdEventFromImp;
        }

        public void LoadAd(IDictionary<string, string> customParams)
        {
            bannerAdImp.LoadAd(customParams);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                IsDisposed = true;
                // The handler is detached before disposal so the implementation can no longer
                // raise events into this disposed element.
                bannerAdImp.OnBannerAdEvent -= OnBannerAdEventFromImp;
                bannerAdImp.Dispose();
            }

            base.Dispose(disposing);
        }

        private void OnBannerAdEventFromImp(BannerAdEvent bannerAdEvent)
        {
            OnBannerAdEvent?.Invoke(bannerAdEvent);
        }
    }
}

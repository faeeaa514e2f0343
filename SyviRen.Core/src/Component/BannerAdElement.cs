/*
 * Wraps a platform banner ad implementor that PropertyImplementorFactory makes for this element.
 * Show, hide, load and initialize calls are forwarded to it, and its events are relayed to
 * subscribers through OnBannerAdEvent. Initialize must run before any event can arrive, because
 * that is where the relay is attached; Dispose detaches the relay and disposes the implementor.
 */
using System.Collections.Generic;
using Cyrodor.UI.Core.API.Factory;
using Cyrodor.UI.Core.API.Property.Interface;
using Cyrodor.UI.Core.API.UIElement.Container;

namespace SyviRen.Core.Component
{
    public class BannerAdElement : UIElementAbsoluteContainer, IBannerAdElement
    {
        private readonly IBannerAdPropertyImp bannerAdImp;
        public INativeProperty Element { get; set; }
        public bool IsDisposed {get; private set;}


        public BannerAdElement()
        {
            bannerAdImp = PropertyImplementorFactory.Instance.MakeProperty<IBannerAdPropertyImp>(this);
        }

        public event System.Action<BannerAdEvent> OnBannerAdEvent;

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
             // Each call adds one more handler, so calling Initialize twice delivers every
             // implementor event to OnBannerAdEvent twice.
             bannerAdImp.OnBannerAdEvent += OnBannerAdEventFromImp;
        }

        public void LoadAd(IDictionary<string, string> customParams)
        {
            bannerAdImp.LoadAd(customParams); 
        }

        protected override void Dispose(bool disposing)
        {
            // IsDisposed is set and the implementor released only on the disposing path. The relay
            // is removed before the implementor is disposed, so later events from it are no longer
            // passed on.
            if (disposing)
            {
                IsDisposed = true;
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

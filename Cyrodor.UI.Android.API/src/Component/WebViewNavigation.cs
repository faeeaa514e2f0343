/*
 * Lets callers observe and redirect a WebView's navigation through delegates. Page start and
 * finish are reported through OnPageLoading with true and false, and each URL the WebView is about
 * to load is passed to OnCompleted; a true answer stops the WebView from loading it. Both
 * ShouldOverrideUrlLoading overloads, the string one and the request one, route to the same
 * delegate.
 */
using System;
using Android.Webkit;
using Android.Graphics;
using Android.Runtime;
using Android.Annotation;
using Cyrodor.UI.Core.API.Component;

namespace Cyrodor.UI.Android.API.Component
{
    public class WebViewNavigation : WebViewClient,IWebViewNavigation
    {
        /// <summary>
        /// Receives the URL about to load; returning true means the host handles it and the WebView
        /// does not load it. With no delegate set, loading continues.
        /// </summary>
        public Func<string, bool> OnCompleted { get; set; }

        public Action<bool> OnPageLoading { get; set; }

        /// <summary>
        /// Passed to WebView.ClearCache after each page: the resource cache is cleared every time,
        /// and disk files too only when this is true.
        /// </summary>
        public bool ClearCacheOnComplete { get; set; }

        public void ClearCookies()
        {
            // Removes all cookies without a completion callback; Flush then writes the cookie
            // store to storage.
            CookieManager.Instance.RemoveAllCookies(null);
            CookieManager.Instance.Flush();
        }

        /// <summary>
        /// Drops both delegates so the client no longer calls into the host after release.
        /// </summary>
        public virtual void Release()
        {
            OnCompleted = null;
            OnPageLoading = null;
        }

        public override void OnPageFinished(WebView view, string url)
        {
            base.OnPageFinished(view, url);
            // Runs before OnPageLoading(false), so the cache is already cleared when listeners
            // hear the page finished.
            view.ClearCache(ClearCacheOnComplete);

            OnPageLoading?.Invoke(false);
        }

        //Override to get notify when loading is started.
        public override void OnPageStarted(WebView view, string url, Bitmap favicon)
        {
            base.OnPageStarted(view, url, favicon);
            OnPageLoading?.Invoke(true);
        }

        //Cancel the redirect if required.
        [Obsolete]
        public override bool ShouldOverrideUrlLoading(WebView view, string url)
        {
            return OnCompleted != null && OnCompleted(url);
        }

        //Cancel the redirect if required.
        //https://stackoverflow.com/questions/32052905/webviewclient-shouldoverrideurlloading-method-is-deprecated?lq=1
        [TargetApi(Value = (int)global::Android.OS.BuildVersionCodes.N)]
        public override bool ShouldOverrideUrlLoading(WebView view, IWebResourceRequest request)
        {
            return OnCompleted != null && OnCompleted(request.Url.ToString());
        }
    }
}

/*
 * Disposable web view hooks: a completion callback taking a string and returning a bool, a
 * page-loading callback, a cache-clearing flag and cookie clearing.
 */
using System;

namespace Cyrodor.UI.Core.API.Component
{
    public interface IWebViewNavigation : IDisposable
    {
        Func<string, bool> OnCompleted { get; set; }
        Action<bool> OnPageLoading { get; set; }
        bool ClearCacheOnComplete { get; set; }
        void ClearCookies();
    }
}

/*
 * Declares a disposable deep link analyzer with init-completed and reset hooks.
 */
using Cyrodor.UI.Core.API.Application;
using System;

namespace SyviRen.UI.Core.API.DeepLink
{
    public interface IDeepLinker : IDisposable
    {
        void AnalyzeDeepLinkAction(string link);

        void InitCompleted();

        void Reset();
    }
}

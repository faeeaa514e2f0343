/*
 * Declares a disposable deep link analyser with init-completed and reset signals.
 */
using System;

namespace SyviRen.Core.DeepLink
{
    public interface IDeepLinker : IDisposable
    {
        void AnalyzeDeepLinkAction(string link);
        void InitCompleted();
        void Reset();
    }
}

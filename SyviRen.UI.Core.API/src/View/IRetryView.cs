/*
 * Load view that can show a retry panel, optionally with details, and reports Retry or ShowDetails
 * commands through an event.
 */
using System;

namespace SyviRen.UI.Core.API.View
{
    public enum RetryCommand
    {
        Retry,
        ShowDetails
    }

    public interface IRetryView : ILoadView
    {
        event Action<RetryCommand> OnRetryCommand;
        void ChangeRetryVisibility(bool isViewVisible, bool showDetails);
    }
}

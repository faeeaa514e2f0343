/*
 * Adds retry handling to a load view: it raises OnRetryCommand with Retry or ShowDetails, and
 * callers toggle the retry view and whether its details appear.
 */
namespace SyviRen.Core.View
{
    using System;

    public interface IRetryView : ILoadView {
        event Action<RetryCommand> OnRetryCommand;
        void ChangeRetryVisibility(bool isViewVisible, bool showDetails);
    }

    public enum RetryCommand {
        Retry,
        ShowDetails
    }
}

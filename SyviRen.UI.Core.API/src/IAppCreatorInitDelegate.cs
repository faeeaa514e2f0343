/*
 * Callbacks the app creator reports to: one when initialization completes, and one each when a
 * refresh fails or succeeds.
 */
using System;
using SyviRen.Communication.API.Model;

namespace SyviRen.UI.Core.API
{
    public interface IAppCreatorInitDelegate
    {
        void OnInitCompleted(IServiceProvider serviceProvider);
        void OnRefreshError(IServiceProvider serviceProvider, Error error);
        void OnRefreshSuccess(IServiceProvider serviceProvider);
    }
}

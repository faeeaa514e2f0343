/*
 * Turns app activity into log events: page navigation, app rating results, named events with or
 * without option items, and user properties set by name.
 */
using System.Collections.Generic;
using SyviRen.Core.Navigation;
using Cyrodor.UI.Core.API.Rating;
using Communication.Galaxie.Request.Parameters;
using SyviRen.Core.Model;

namespace SyviRen.Core.Logging
{
    /// <summary>
    /// Builds log events from app activity and forwards them.
    /// </summary>
    public interface ILogEvents
    {
        void MakeAppRatingEvent(string eventName, string result, AppRatingCallbackInfo info);
        void MakePageNavigationLogEvent(NavigationEvent navEvent);
        /// <summary>
        /// Option items go with the named event, while the other overload sends only the name.
        /// </summary>
        void MakeSimpleLogEvent(string eventName, List<ILogEventItem> options);
        void MakeSimpleLogEvent(string eventName);
        void SetUserProperties(string propertyName, string value);
    }
}

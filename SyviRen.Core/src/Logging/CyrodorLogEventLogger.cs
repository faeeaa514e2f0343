/*
 * Forwards analytics events to the remote query service as navigation log items, posting each send
 * onto the UI thread queue so the remote call runs there and not on the caller's thread. Both
 * LogEvent overloads wrap the event in a one-item LogItem array and flatten its options into a
 * single string.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Communication.Galaxie;
using Communication.Galaxie.Request.Parameters;
using Cyrodor.UI.Core.API.Threading;

namespace SyviRen.Core.Logging
{
    public class CyrodorLogEventLogger : ILogEventLogger
    {
        private readonly IRemoteQuery remoteQuery;
        private readonly IUIThreadQueue uiThread;

        public CyrodorLogEventLogger(IRemoteQuery remoteQuery, IUIThreadQueue uiThread)
        {
            this.remoteQuery = remoteQuery ?? throw new ArgumentNullException(nameof(remoteQuery));
            this.uiThread = uiThread ?? throw new ArgumentNullException(nameof(uiThread));
        }
        
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        public void LogEvent(DateTime eventTimestamp, string eventName, List<ILogEventItem> eventOptions)
        {
            // The options list is captured by the lambda and converted only when the posted action
            // runs, not when LogEvent is called.
            uiThread.Post(() =>
            {
                remoteQuery.LogNavigationEvent(new LogItem[] { new LogItem() { EventTime = eventTimestamp, Source = null, Destination = null, Event = eventName, EventSelectedOption = ConvertILogEventItems(eventOptions), ThinkDuration = TimeSpan.Zero } });
            });
        }

        public void LogEvent(DateTime eventTimestamp, string source, string destination, string eventName, List<ILogEventItem> navigationEventOptions, TimeSpan pageUptime)
        {
            uiThread.Post(() =>
            {
                remoteQuery.LogNavigationEvent(new LogItem[] { new LogItem() { EventTime = eventTimestamp, Source = source, Destination = destination, Event = eventName, EventSelectedOption = ConvertILogEventItems(navigationEventOptions), ThinkDuration = pageUptime } });
            });
        }

        /// <summary>
        /// Has no effect in this logger; user properties are not sent to the remote service.
        /// </summary>
        public void SetUserProperties(string propertyName, string value)
        {
        }

        protected virtual void Dispose(bool disposing)
        {
            
        }
        /// <summary>
        /// Joins the options as name:value; pairs, e.g. items result=ok and attempt with a null
        /// value give "result:ok;attempt:;". A null sequence yields null and an empty one yields an
        /// empty string.
        /// </summary>
        private static string ConvertILogEventItems(IEnumerable<ILogEventItem> items)
        {
            return items?.Aggregate("",(current, item) => current + item.Name+":"+item.ValueObject?.ToString()+ ";");
        }
    }
}

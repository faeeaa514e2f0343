/*
 * Fans each analytics event out to every logger registered with AddLogger. The Make methods build
 * option lists and read the time provider once per event, so every logger receives the same
 * timestamp. Each logger call is wrapped on its own, so an exception from one logger is written as
 * an error and the remaining loggers still run. Events with no source or destination use the short
 * LogEvent overload; rating and navigation events use the longer one.
 */
using System;
using System.Collections.Generic;
using Cyrodor.UI.Core.API.Logging;
using Cyrodor.UI.Core.API.Rating;
using Cyrodor.UI.Core.API.Utils.Time;
using SyviRen.Core.Navigation;

namespace SyviRen.Core.Logging
{
    public class LogEvents : ILogEvents
    {
        private readonly ISystemTimeProvider timeProvider;
        /// <summary>
        /// Kept and called in registration order; adding the same logger twice makes it receive
        /// each event twice.
        /// </summary>
        private readonly List<ILogEventLogger> loggers = new List<ILogEventLogger>();

        public LogEvents(ISystemTimeProvider timeProvider)
        {
            this.timeProvider = timeProvider ?? throw new ArgumentNullException(nameof(timeProvider));
        }

        public void AddLogger(ILogEventLogger logger)
        {
            if(logger == null)
                throw new ArgumentNullException(nameof(logger));
            
            loggers.Add(logger);
        }
        
          public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        
        public void MakeAppRatingEvent(string eventName, string result, AppRatingCallbackInfo info)
        {
            var eventOptions = new List<ILogEventItem>();
            eventOptions.Add(new LogEventStringItem("result", result));
            eventOptions.Add(new LogEventIntItem("attempt", info.NumberOfAttempts));
            // The int cast truncates, so 2.9 elapsed days are logged as 2.
            eventOptions.Add(new LogEventIntItem("numberOfDays", (int)info.ElapsedSinceFirstLaunch.TotalDays));
            eventOptions.Add(new LogEventIntItem("numberOfLaunches", info.NumberOfLaunches));
            eventOptions.Add(new LogEventIntItem("numberOfPoints", info.NumberOfPoints));

            // Rating events carry no source or destination and a zero think duration.
            MakeCustomLogEvent(null, null, eventName, eventOptions, TimeSpan.Zero);
        }

        public void MakePageNavigationLogEvent(NavigationEvent navEvent)
        {
            // The page's total uptime is passed as the logger's think duration, under the fixed
            // event name "Navigate".
            MakeCustomLogEvent(navEvent.PageId, navEvent.DestinationPageId, "Navigate", navEvent.NavigationEventOption, navEvent.TotalUptime);
        }

        public void MakeSimpleLogEvent(string eventName, List<ILogEventItem> options)
        {
            var eventTimestamp = timeProvider.Now();
            foreach(var logger in loggers)
            {
                try
                {
                    logger.LogEvent(eventTimestamp, eventName, options);
                }
                catch(Exception e)
                {
                    Logs.Error("Exception occurred when trying to post to MakeSimpleLogEvent: " + e.Message, "sk_core");
                }
            }
        }

        public void MakeSimpleLogEvent(string eventName)
        {
            // Null options reach the loggers as they are. CyrodorLogEventLogger turns them into a
            // null option string.
            MakeSimpleLogEvent(eventName, null);
        }
         /// <summary>
         /// Applies the property to every logger with the same per-logger error isolation as the
         /// event methods.
         /// </summary>
         public void SetUserProperties(string propertyName , string value)
        {
            foreach(var logger in loggers)
            {
                try
                {
                    logger.SetUserProperties(propertyName , value);
                }
                catch(Exception e)
                {
                    Logs.Error("Exception occurred when trying to SetUserPropertiesr: " + e.Message, "sk_core");
                }
            }
        }
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Only empties the registration list; nothing is called on the loggers themselves,
                // and later events reach no logger.
                loggers?.Clear();
            }
        }
        
        private void MakeCustomLogEvent(string source, string destination, string eventName, List<ILogEventItem> eventOptions, TimeSpan thinkDuration)
        {
            var eventTimestamp = timeProvider.Now();
            foreach(var logger in loggers)
            {
                try
                {
                    logger.LogEvent(eventTimestamp, source, destination, eventName, eventOptions, thinkDuration);
                }
                catch(Exception e)
                {
                    Logs.Error("Exception occurred when trying to post to a LogEventLogger: " + e.Message, "sk_core");
                }
            }
        }
    }
}

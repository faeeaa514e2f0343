/*
 * Sends batched navigation log entries to LogNavigationEvent. Callers add LogItem objects to the
 * list created in the constructor. GetData turns each item into a GLogNavigation with a
 * second-precision timestamp and a whole-second think time, and attaches the base session Token.
 * OnReset empties that same list. IsSessionDependant returns false even though the message
 * includes Token.
 */
using System;
using System.Collections.Generic;

using System.Globalization;
using com.cyrodor.galaxie.api.proto;
using ProtoBuf;
using SyviRen.Communication.API;
using SyviRen.Communication.API.Parameters;
using SyviRen.Communication.Implementation.Request.Parser;

// ReSharper disable PossibleMultipleEnumeration

namespace SyviRen.Communication.Implementation.Request.Implementation
{
    internal class LogNavigationEvent : BaseRequest
    {
        public LogNavigationEvent(IParserFactory parserFactory, IErrorParser errorParser)   : base(parserFactory, errorParser)
        {
            RetryOn = Retry.All;
            // The list is created once and its setter is private, so callers fill it in place. A
            // reference a caller holds stays the one GetData reads, even after OnReset clears it.
            LogItems = new List<LogItem>();
        }

        public virtual IList<LogItem> LogItems { get; private set; }

        public override Exclusivity GetExclusivity()
        {
            return Exclusivity.None;
        }

        public override RequestType GetRequestType()
        {
            return RequestType.LogNavigationEvent;
        }
        
        public override SequentialType GetSequentialType()
        {
            return SequentialType.NotSequential;
        }

        public override bool IsSessionDependant()
        {
            return false;
        }

        protected override IExtensible GetData()
        {
            var protobufRequest = new LogNavigationEventRequest
                                      {
                                          session_token = Token
                                      };
            foreach (LogItem logNavigation in LogItems)
            {
                var item = new GLogNavigation
                                     {
                                         event_time = logNavigation.EventTime.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture),
                                         destination = logNavigation.Destination,
                                         @event = logNavigation.Event,
                                         event_selected_option = logNavigation.EventSelectedOption,
                                         source = logNavigation.Source,
			                             think_time_sec = Convert.ToInt32(logNavigation.ThinkDuration.TotalSeconds)
                                     };
                protobufRequest.log_item.Add(item);
            }
            return protobufRequest;
        }

        protected override Uri GetPath()
        {
            return PATH;
        }

        protected override bool IsSecurised()
        {
            return false;
        }

        protected override void OnReset()
        {
            // Clear keeps the list instance, so items added after a reset go into the same list
            // that GetData iterates.
            LogItems.Clear();
        }

        private static readonly Uri PATH = new Uri("LogNavigationEvent", UriKind.Relative);
    }
}

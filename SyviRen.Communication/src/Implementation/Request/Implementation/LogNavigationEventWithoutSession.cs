/*
 * Sends navigation log entries to the LogNavigationEventBeforeSession path without any session.
 * The message carries no session token and instead identifies the client by product name, language
 * code, device id, platform and client time. Log items are converted exactly as in
 * LogNavigationEvent. OnReset clears the list in place and blanks the strings and the client time.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

using com.cyrodor.galaxie.api.proto;
using ProtoBuf;
using SyviRen.Communication.API;
using SyviRen.Communication.API.Parameters;
using SyviRen.Communication.Implementation.Request.Parser;
using Platform = SyviRen.Communication.API.PlatformType;

// ReSharper disable PossibleMultipleEnumeration

namespace SyviRen.Communication.Implementation.Request.Implementation
{
    internal class LogNavigationEventWithoutSession : BaseRequest
    {
        public LogNavigationEventWithoutSession(IParserFactory parserFactory, IErrorParser errorParser)   : base(parserFactory, errorParser)
        {
            // Retries are limited to Retry.CommunicationError, where LogNavigationEvent uses
            // Retry.All.
            RetryOn = Retry.CommunicationError;
            LogItems = new List<LogItem>();
        }

        /// <summary>
        /// Sent as current_time in the same invariant, second-precision format as the event times.
        /// After OnReset it is DateTime.MinValue until it is set again.
        /// </summary>
        public virtual DateTime ClientTime { private get; set; }

        public virtual string DeviceId { private get; set; }

        public virtual string Language { private get; set; }

        public virtual IList<LogItem> LogItems { get; private set; }

        /// <summary>
        /// Converted with ToProtoPlatform when the message is built.
        /// </summary>
        public virtual Platform Platform { private get; set; }

        public virtual string Product { private get; set; }

        public override Exclusivity GetExclusivity()
        {
            return Exclusivity.None;
        }

        public override RequestType GetRequestType()
        {
            return RequestType.LogNavigationEventWithoutSession;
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
            // No session_token field is set here; the client is identified by the product,
            // language, device and platform fields instead.
            var protobufRequest = new LogNavigationEventBeforeSessionRequest
                                  {
                                      product = new GProduct
                                                {
                                                    name = Product
                                                },
                                      language_code = Language,
                                      device_id = DeviceId,
                                      platform = Platform.ToProtoPlatform(),
                                      current_time = ClientTime.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture)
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
            Language = "";
            DeviceId = "";
            LogItems.Clear();
            Product = "";
            ClientTime = DateTime.MinValue;
        }

        /// <summary>
        /// The path is LogNavigationEventBeforeSession, not the class name, so renaming the class
        /// does not change the endpoint.
        /// </summary>
        private static readonly Uri PATH = new Uri("LogNavigationEventBeforeSession", UriKind.Relative);
    }
}

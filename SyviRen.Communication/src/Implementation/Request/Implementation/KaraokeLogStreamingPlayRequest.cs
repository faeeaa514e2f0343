/*
 * Sends a batch of karaoke streaming play events to KaraokeLogStreamingPlay with the base session
 * Token. Callers assign LogPlayItems, and GetData converts each item with
 * ToProtoStreamingPlayEvent into the message's event list. OnReset drops the items so a reused
 * instance does not send them again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using com.cyrodor.galaxie.api.proto;
using ProtoBuf;
using SyviRen.Communication.API;
using SyviRen.Communication.API.Parameters;
using SyviRen.Communication.Implementation.Request.Parser;
// ReSharper disable PossibleMultipleEnumeration

namespace SyviRen.Communication.Implementation.Request.Implementation
{
    internal class KaraokeLogStreamingPlayRequest : BaseRequest
    {
        public KaraokeLogStreamingPlayRequest(IParserFactory parserFactory, IErrorParser errorParser)   : base(parserFactory, errorParser)
        {
            RetryOn = Retry.All;
        }

        /// <summary>
        /// Write-only from outside: the getter is private, so only GetData reads it. A null value
        /// yields a message with no events.
        /// </summary>
        public virtual IEnumerable<LogPlayItem> LogPlayItems { private get; set; }

        public override Exclusivity GetExclusivity()
        {
            return Exclusivity.None;
        }

        public override RequestType GetRequestType()
        {
            return RequestType.KaraokeLogStreamingPlay;
        }
        
        public override SequentialType GetSequentialType()
        {
            return SequentialType.NotSequential;
        }

        protected override IExtensible GetData()
        {
            var protobufRequest = new global::com.cyrodor.galaxie.api.proto.KaraokeLogStreamingPlayRequest
                                  {
                                      session_token = Token
                                  };

            if (LogPlayItems != null)
            {
                // The conversion is lazy, runs once inside AddRange and keeps the caller's item
                // order.
                protobufRequest.@event.AddRange(LogPlayItems.Select(value => value.ToProtoStreamingPlayEvent()));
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
            LogPlayItems = null;
        }

        private static readonly Uri PATH = new Uri("KaraokeLogStreamingPlay", UriKind.Relative);
    }
}

/*
 * Builds the request for the karaoke song queue limit. The message carries only the base session
 * Token and is sent to KaraokeGetSongQueueLimit with the Retry.All policy.
 */
using System;

using com.cyrodor.galaxie.api.proto;
using ProtoBuf;
using SyviRen.Communication.API;
using SyviRen.Communication.Implementation.Request.Parser;

namespace SyviRen.Communication.Implementation.Request.Implementation
{
    internal class KaraokeGetSongQueueLimit : BaseRequest
    {
        public KaraokeGetSongQueueLimit(IParserFactory parserFactory, IErrorParser errorParser)   : base(parserFactory, errorParser)
        {
            RetryOn = Retry.All;
        }

        public override Exclusivity GetExclusivity()
        {
            return Exclusivity.None;
        }

        public override RequestType GetRequestType()
        {
            return RequestType.KaraokeGetSongQueueLimit;
        }

        public override SequentialType GetSequentialType()
        {
            return SequentialType.NotSequential;
        }
        
        protected override IExtensible GetData()
        {
            // This resolves to the generated protobuf KaraokeGetSongQueueLimitRequest. The class
            // name here has no Request suffix, so there is no name clash and no global:: qualifier
            // is needed.
            var protobufRequest = new KaraokeGetSongQueueLimitRequest
                                  {
                                      session_token = Token
                                  };
            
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
        
        /// <summary>
        /// Empty because the request has no properties of its own to clear.
        /// </summary>
        protected override void OnReset()
        {
        }

        private static readonly Uri PATH = new Uri("KaraokeGetSongQueueLimit", UriKind.Relative);
    }
}

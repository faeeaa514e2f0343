/*
 * Builds the request that plays one karaoke song, sent to KaraokePlay with the base session Token.
 * GetData copies KaraokeID and maps MixType and Theme to their protobuf enums through the
 * ToProtoMixType and ToProtoThemeType extensions.
 */
using System;

using com.cyrodor.galaxie.api.proto;
using ProtoBuf;
using SyviRen.Communication.API;
using SyviRen.Communication.Implementation.Request.Parser;

namespace SyviRen.Communication.Implementation.Request.Implementation
{
    internal class KaraokePlayRequest : BaseRequest
    {
        public KaraokePlayRequest(IParserFactory parserFactory, IErrorParser errorParser)   : base(parserFactory, errorParser)
        {
            RetryOn = Retry.All;
        }

        /// <summary>
        /// Copied as is: a null or empty id is not rejected here.
        /// </summary>
        public string KaraokeID { get; set; }

        public KaraokeMixType MixType { get; set; }

        public KaraokeThemeType Theme { get; set; }

        public override Exclusivity GetExclusivity()
        {
            return Exclusivity.None;
        }

        public override RequestType GetRequestType()
        {
            return RequestType.KaraokePlay;
        }

        public override SequentialType GetSequentialType()
        {
            return SequentialType.NotSequential;
        }

        protected override IExtensible GetData()
        {
            var protobufRequest = new global::com.cyrodor.galaxie.api.proto.KaraokePlayRequest
                                  {
                                      session_token = Token,
                                      karaoke_id = KaraokeID,
                                      mix_type = MixType.ToProtoMixType(),
                                      theme = Theme.ToProtoThemeType()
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
        /// Empty, so KaraokeID, MixType and Theme are not cleared by a reset. A reused instance
        /// sends the previous values unless they are overwritten.
        /// </summary>
        protected override void OnReset()
        {
        }

        private static readonly Uri PATH = new Uri("KaraokePlay", UriKind.Relative);
    }
}

/*
 * Builds the protobuf request that fetches karaoke songs by id, sent to KaraokeGet with the base
 * session Token. GetData copies the song id list and the optional data options into the message.
 * OnReset sets both back to null, so a reused instance sends neither until they are assigned
 * again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using com.cyrodor.galaxie.api.proto;
using ProtoBuf;
using SyviRen.Communication.API;
using SyviRen.Communication.Implementation.Request.Parser;
// ReSharper disable PossibleMultipleEnumeration

namespace SyviRen.Communication.Implementation.Request.Implementation
{
    internal class KaraokeGetRequest : BaseRequest
    {
        /// <summary>
        /// Unlike the other requests here, the constructor does not assign RetryOn, so the value
        /// BaseRequest starts with stays in effect.
        /// </summary>
        public KaraokeGetRequest(IParserFactory parserFactory, IErrorParser errorParser)   : base(parserFactory, errorParser)
        {
        }

        public IEnumerable<DataOption> DataOptions { get; set; }

        public IList<string> KaraokeSongIdList { get; set; }

        public override Exclusivity GetExclusivity()
        {
            return Exclusivity.None;
        }

        public override RequestType GetRequestType()
        {
            return RequestType.KaraokeGet;
        }

        public override SequentialType GetSequentialType()
        {
            return SequentialType.NotSequential;
        }

        protected override IExtensible GetData()
        {
            var protobufRequest = new global::com.cyrodor.galaxie.api.proto.KaraokeGetRequest
                                  {
                                      session_token = Token
                                  };

            // A null list and an empty list both leave karaoke_id with no entries.
            if (KaraokeSongIdList != null)
            {
                protobufRequest.karaoke_id.AddRange(KaraokeSongIdList);
            }

            if (DataOptions != null)
            {
                // Data options are converted lazily and enumerated once, by AddRange.
                protobufRequest.data_option.AddRange(DataOptions.Select(value => value.ToProtoDataOption()));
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
            KaraokeSongIdList = null;
            DataOptions = null;
        }

        private static readonly Uri PATH = new Uri("KaraokeGet", UriKind.Relative);
    }
}

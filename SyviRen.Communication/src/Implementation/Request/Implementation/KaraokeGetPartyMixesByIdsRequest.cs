/*
 * Builds the protobuf request that fetches karaoke party mixes by id, sent to
 * KaraokeGetPartyMixesByIds with the base session Token. The id list and two data-option lists are
 * each optional and are copied into the message only when non-null. One option list goes to
 * karaoke_song_data_option and the other to karaoke_party_mix_data_option. OnReset nulls all three
 * so a reused instance starts empty.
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
    internal class KaraokeGetPartyMixesByIdsRequest : BaseRequest
    {
        public KaraokeGetPartyMixesByIdsRequest(IParserFactory parserFactory, IErrorParser errorParser)   : base(parserFactory, errorParser)
        {
            RetryOn = Retry.All;
        }

        public IEnumerable<DataOption> KaraokeSongDataOptions { get; set; }
        
        public IEnumerable<DataOption> PartyMixDataOptions { get; set; }
        
        /// <summary>
        /// Ids are copied as given, with no check for null elements or duplicates, so duplicates
        /// reach the message unchanged.
        /// </summary>
        public IList<string> PartyMixIds { get; set; }

        public override Exclusivity GetExclusivity()
        {
            return Exclusivity.None;
        }

        public override RequestType GetRequestType()
        {
            return RequestType.KaraokeGetPartyMixesByIds;
        }

        public override SequentialType GetSequentialType()
        {
            return SequentialType.NotSequential;
        }

        protected override IExtensible GetData()
        {
            var protobufRequest = new global::com.cyrodor.galaxie.api.proto.KaraokeGetPartyMixesByIdsRequest
                                  {
                                          session_token = Token
                                  };

            // With PartyMixIds null, the message carries no ids, but it is still built and
            // returned.
            if (PartyMixIds != null)
            {
                protobufRequest.ids.AddRange(PartyMixIds);
            }

            if (KaraokeSongDataOptions != null)
            {
                // Each option sequence is converted element by element with ToProtoDataOption and
                // enumerated once, inside AddRange.
                protobufRequest.karaoke_song_data_option.AddRange(KaraokeSongDataOptions.Select(value => value.ToProtoDataOption()));
            }

            if (PartyMixDataOptions != null)
            {
                protobufRequest.karaoke_party_mix_data_option.AddRange(PartyMixDataOptions.Select(value => value.ToProtoDataOption()));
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
            KaraokeSongDataOptions = null;
            PartyMixDataOptions = null;
            PartyMixIds = null;
        }

        private static readonly Uri PATH = new Uri("KaraokeGetPartyMixesByIds", UriKind.Relative);
    }
}

/*
 * Builds the protobuf message that asks for karaoke list info filtered by era, karaoke genre,
 * language and artist genre, sent to the relative path KaraokeGetFilteredListInfoById without the
 * secured flag. Callers set the filter properties and DataOptions. GetData copies them, together
 * with the base session Token, into the generated message. OnReset puts the filters back to empty
 * strings and drops the data options so the instance can be reused.
 */
using System;
using System.Linq;

using com.cyrodor.galaxie.api.proto;
using ProtoBuf;
using SyviRen.Communication.API;
using SyviRen.Communication.Implementation.Request.Parser;
using System.Collections.Generic;
// ReSharper disable PossibleMultipleEnumeration

namespace SyviRen.Communication.Implementation.Request.Implementation
{
    internal class KaraokeGetFilteredListInfoByIdRequest : BaseRequest
    {
        public KaraokeGetFilteredListInfoByIdRequest(IParserFactory parserFactory, IErrorParser errorParser)   : base(parserFactory, errorParser)
        {
            RetryOn = Retry.All;
        }

        public string ArtistGenreIdFilter { get; set; }

        /// <summary>
        /// Optional: when null, no data_option entries are sent. Each element is converted with the
        /// ToProtoDataOption extension.
        /// </summary>
        public IEnumerable<DataOption> DataOptions { get; set; }

        public string EraCodeFilter { get; set; }

        public string KaraokeGenreIdFilter { get; set; }

        public string LanguageCodeFilter { get; set; }

        public override Exclusivity GetExclusivity()
        {
            return Exclusivity.None;
        }

        public override RequestType GetRequestType()
        {
            return RequestType.KaraokeGetFilteredListInfoById;
        }

        public override SequentialType GetSequentialType()
        {
            return SequentialType.NotSequential;
        }
        
        protected override IExtensible GetData()
        {
            var protobufRequest = new global::com.cyrodor.galaxie.api.proto.KaraokeGetFilteredListInfoByIdRequest
                                  {
                                      session_token = Token,
                                      era_code_filter = EraCodeFilter,
                                      karaoke_genre_id_filter = KaraokeGenreIdFilter,
                                      language_code_filter = LanguageCodeFilter,
                                      karaoke_artist_genre_id_filter = ArtistGenreIdFilter
                                  };

            // The Select is lazy and AddRange enumerates it once, so the caller's sequence is read
            // exactly one time per GetData.
            if (DataOptions != null)
            {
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

        /// <summary>
        /// The filters go back to empty strings rather than null, so after a reset GetData assigns
        /// "" to the filter fields instead of null.
        /// </summary>
        protected override void OnReset()
        {
            DataOptions = null;
            EraCodeFilter = "";
            KaraokeGenreIdFilter = "";
            LanguageCodeFilter = "";
            ArtistGenreIdFilter = "";
        }

        private static readonly Uri PATH = new Uri("KaraokeGetFilteredListInfoById", UriKind.Relative);
    }
}

/*
 * Builds the protobuf request for a sorted, paginated karaoke song list filtered by era, karaoke
 * genre and language, sent to KaraokeGetList. GetData wraps the three filter strings in a
 * KaraokeSongFilter and takes page size, sort criteria and data options from Options, adding the
 * base session Token. OnReset clears only the filter strings.
 */
using System;
using System.Linq;
using com.cyrodor.galaxie.api.proto;
using ProtoBuf;
using SyviRen.Communication.API;
using SyviRen.Communication.Implementation.Request.Parser;
// ReSharper disable PossibleMultipleEnumeration

namespace SyviRen.Communication.Implementation.Request.Implementation
{
    internal class KaraokeGetListRequest : BaseRequest
    {
        public KaraokeGetListRequest(IParserFactory parserFactory, IErrorParser errorParser)   : base(parserFactory, errorParser)
        {
            RetryOn = Retry.All;
        }
        
        public string EraCodeFilter { get; set; }
        
        public string KaraokeGenreIdFilter { get; set; }
        
        public string LanguageCodeFilter { get; set; }
        
        /// <summary>
        /// Must be non-null when GetData runs, because GetData reads PageSize, SortCriteria and
        /// DataOption from it without a check.
        /// </summary>
        public API.Parameters.PaginatedListOption Options { get; set; }

        public override Exclusivity GetExclusivity()
        {
            return Exclusivity.None;
        }

        public override RequestType GetRequestType()
        {
            return RequestType.KaraokeGetList;
        }
        
        public override SequentialType GetSequentialType()
        {
            return SequentialType.NotSequential;
        }

        protected override IExtensible GetData()
        {
            // The page index is fixed at 0 and only the size comes from Options. For example,
            // PageSize 20 requests page 0 of size 20 whatever Options.PageIndex holds.
            var paginationParams = new GPaginationParams
            {
                page_index = 0,
                page_size = Options.PageSize
            };

            var request = new global::com.cyrodor.galaxie.api.proto.KaraokeGetListRequest
            {
                session_token = Token,
                filter = new KaraokeSongFilter
                    {
                        era_code = EraCodeFilter,
                        karaoke_genre_id = KaraokeGenreIdFilter,
                        language_code = LanguageCodeFilter,
                    },
                sort_criteria = Options.SortCriteria.ToProtoKaraokeSortCriteria(),
                pagination_params = paginationParams
            };

            // DataOption may be null, in which case no data_option entries are added.
            if (Options.DataOption != null)
            {
                request.data_option.AddRange(Options.DataOption.Select(value => value.ToProtoDataOption()));
            }

            return request;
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
            EraCodeFilter = "";
            KaraokeGenreIdFilter = "";
            LanguageCodeFilter = "";
        }

        private static readonly Uri PATH = new Uri("KaraokeGetList", UriKind.Relative);
    }
}

/*
 * Requests a page of karaoke artists, filtered by karaoke genre and sorted and shaped by a
 * PaginatedListOption. GetData builds the pagination from Options, with the page index fixed at
 * zero, sets the genre filter and sort criteria, and adds the data options when present. The
 * request is retried on any failure.
 */
using System;
using System.Linq;
using com.cyrodor.galaxie.api.proto;
using ProtoBuf;
using SyviRen.Communication.API;
using SyviRen.Communication.Implementation.Request.Parser;

namespace SyviRen.Communication.Implementation.Request.Implementation
{
    internal class KaraokeArtistGetListRequest : BaseRequest
    {
        private static readonly Uri PATH = new Uri("KaraokeArtistGetList", UriKind.Relative);

        public KaraokeArtistGetListRequest(IParserFactory parserFactory, IErrorParser errorParser)
            : base(parserFactory, errorParser)
        {
            RetryOn = Retry.All;
        }

        public string EraCodeFilter { get; set; }
        public string KaraokeGenreIdFilter { get; set; }
        public string LanguageCodeFilter { get; set; }

        public API.Parameters.PaginatedListOption Options { get; set; }

        public override Exclusivity GetExclusivity()
        {
            return Exclusivity.None;
        }

        public override RequestType GetRequestType()
        {
            return RequestType.KaraokeArtistGetList;
        }

        public override SequentialType GetSequentialType()
        {
            return SequentialType.NotSequential;
        }

        protected override IExtensible GetData()
        {
            // The page index is always 0, so only the first page is requested; for example, a
            // PageSize of 20 asks for the first 20 artists.
            var pagination = new GPaginationParams
            {
                page_index = 0,
                page_size = Options.PageSize
            };
            // Options is read here and above without a null check, so it must be assigned before
            // the request is built.
            var message = new com.cyrodor.galaxie.api.proto.KaraokeArtistGetListRequest
            {
                session_token = Token,
                karaoke_genre_id_filter = KaraokeGenreIdFilter,
                sort_criteria = ProtobufUtil.ToProtoKaraokeArtistSortCriteria(Options.SortCriteria),
                pagination_params = pagination
            };
            // A null DataOption sends no data options. Otherwise each option is converted by
            // ProtobufUtil and added.
            if (Options.DataOption != null)
            {
                message.data_option.AddRange(Options.DataOption.Select(value => ProtobufUtil.ToProtoDataOption(value)));
            }

            return message;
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
            // The filters are reset to empty strings. Options is not reset and keeps its value.
            EraCodeFilter = "";
            KaraokeGenreIdFilter = "";
            LanguageCodeFilter = "";
        }
    }
}

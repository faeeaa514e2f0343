/*
 * Builds the sorted, paginated request for the library list, sent to LibraryGetList with the base
 * session Token. Paging, sorting and data-option values all come from the single Options property,
 * which GetData reads directly. OnReset replaces Options with its default, so Options must be
 * assigned again before the next GetData.
 */
using System;
using System.Linq;
using com.cyrodor.galaxie.api.proto;
using ProtoBuf;
using SyviRen.Communication.API;
using SyviRen.Communication.API.Parameters;
using SyviRen.Communication.Implementation.Request.Parser;
// ReSharper disable PossibleMultipleEnumeration

namespace SyviRen.Communication.Implementation.Request.Implementation
{
    internal class LibraryGetListRequest : BaseRequest
    {
        public LibraryGetListRequest(IParserFactory parserFactory, IErrorParser errorParser)   : base(parserFactory, errorParser)
        {
            RetryOn = Retry.All;
        }

        /// <summary>
        /// Write-only from outside. Here the page index is taken from Options, so PageIndex 2 with
        /// PageSize 25 requests page 2 of size 25.
        /// </summary>
        public virtual PaginatedListOption Options { private get; set; }

        public override Exclusivity GetExclusivity()
        {
            return Exclusivity.None;
        }

        public override RequestType GetRequestType()
        {
            return RequestType.LibraryGetList;
        }

        public override SequentialType GetSequentialType()
        {
            return SequentialType.NotSequential;
        }

        protected override IExtensible GetData()
        {
            var protobufRequest = new global::com.cyrodor.galaxie.api.proto.LibraryGetListRequest
                                  {
                                      session_token = Token,
                                      pagination_params = new GPaginationParams
                                                            {
                                                                page_index = Options.PageIndex,
                                                                page_size = Options.PageSize
                                                            },
                                      sort_criteria = Options.SortCriteria.ToProtoLibraryGetListSortCriteria()
                                  };

            // A null DataOption list means no data_option entries are sent.
            if (Options.DataOption != null)
            {
                protobufRequest.data_option.AddRange(Options.DataOption.Select(value => value.ToProtoDataOption()));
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
            // GetData dereferences the members of Options without checks, so a new value is needed
            // after this reset before the instance is used again.
            Options = default(PaginatedListOption);
        }

        private static readonly Uri PATH = new Uri("LibraryGetList", UriKind.Relative);
    }
}

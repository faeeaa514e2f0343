/*
 * Builds a SearchMetadata proto request from free search text, one search type, one search field,
 * and a PaginatedListOption converted through ToProtoParam.
 */
using System;
using com.cyrodor.galaxie.api.proto;
using Communication.Galaxie.Request.Parameters;

namespace Communication.Galaxie.Request.Implementation
{
    internal class SearchMetadata : BaseRequest
    {
        /// <summary>
        /// Option must be set before GetData, which calls ToProtoParam on it.
        /// </summary>
        public virtual PaginatedListOption Option { private get; set; }

        public override Exclusivity Exclusivity => Exclusivity.None;

        public override string Path => "SearchMetadata";

        public override SequentialType SequentialType => SequentialType.NotSequential;

        public SearchField SearchField { get; set; }

        /// <summary>
        /// Nullable, and passed straight into search_text.
        /// </summary>
        public string? SearchText { get; set; }

        public SearchType SearchType { get; set; }

        public override ProtoBuf.IExtensible GetData()
        {
            com.cyrodor.galaxie.api.proto.SearchMetadataRequest request =
                new com.cyrodor.galaxie.api.proto.SearchMetadataRequest()
                {
                    session_token = Token,
                    search_text = SearchText,
                    param = Option.ToProtoParam(),
                    results_distribution = com.cyrodor.galaxie.api.proto.SearchMetadataRequest.ResultsDistribution
                        .Enum.Unknown
                };
            // Each repeated field gets exactly one value: the All data matcher, the single asset
            // type from SearchType and the single field from SearchField. results_distribution
            // stays at Unknown.
            request.included_data_matcher.Add(SearchMetadataRequest.ResultDataMatcher.Enum.All);
            request.asset_type.Add(this.SearchType.ToProtoSearchAssetType());
            request.search_field.Add(this.SearchField.ToProtoSearchFieldType());
            return request;
        }
    }
}

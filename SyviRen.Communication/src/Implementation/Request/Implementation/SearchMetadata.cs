/*
 * Builds the SearchMetadata request from a search text, a search field, an asset type and
 * pagination options, each converted through ProtobufUtil. The results distribution and the data
 * matcher are fixed, so only those four inputs vary between calls.
 */
using System;
using com.cyrodor.galaxie.api.proto;
using SyviRen.Communication.API.Parameters;
using ProtoBuf;
using SyviRen.Communication.API;
using SyviRen.Communication.API.Model;
using SyviRen.Communication.Implementation.Request.Parser;

namespace SyviRen.Communication.Implementation.Request.Implementation
{
  internal class SearchMetadata : BaseRequest
  {
    private static readonly Uri PATH = new Uri("SearchMetadata", UriKind.Relative);

    public SearchMetadata(IParserFactory parserFactory, IErrorParser errorParser) : base(parserFactory, errorParser)
    {
    }

    public virtual PaginatedListOption Option { private get; set; }

    public SearchField SearchField { get; set; }
    public string SearchText { get; set; }

    public SearchType SearchType { get; set; }

    public override Exclusivity GetExclusivity() => Exclusivity.None;

    public override RequestType GetRequestType() => RequestType.SearchMetadata;

    public override SequentialType GetSequentialType() => SequentialType.NotSequential;

    protected override IExtensible GetData() => (IExtensible) new SearchMetadataRequest()
    {
      // The list members below use collection initializers, which add one element each to the
      // message's lists, so each list carries exactly one entry.
      session_token = this.Token,
      search_text = this.SearchText,
      @param = ProtobufUtil.ToProtoParam(this.Option),
      results_distribution = SearchMetadataRequest.ResultsDistribution.Enum.target_score_type_ordered_list,
      included_data_matcher = {
        SearchMetadataRequest.ResultDataMatcher.Enum.data_matcher_all
      },
      asset_type = {
        ProtobufUtil.ToProtoSearchAssetType(this.SearchType)
      },
      search_field = {
        ProtobufUtil.ToProtoSearchFieldType(this.SearchField)
      }
    };

    protected override Uri GetPath() => PATH;

    protected override bool IsSecurised() => false;

    /// <summary>
    /// SearchField and SearchType are left as they were last set.
    /// </summary>
    protected override void OnReset()
    {
      this.SearchText = "";
      this.Option = (PaginatedListOption) null;
    }
  }
}

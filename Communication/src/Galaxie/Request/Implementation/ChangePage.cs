/*
 * Builds an unsequenced GetPaginatedListPages request from the session token, a page action
 * converted by ProtobufUtil and every token in PaginationTokens. Callers fill the list and set
 * Action before calling GetData.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using com.cyrodor.galaxie.api.proto;
using ProtoBuf;

namespace Communication.Galaxie.Request.Implementation
{
  internal class ChangePage : BaseRequest
  {
    public ChangePage()
    {
      PaginationTokens = new List<string>();
    }
    
    /// <summary>
    /// Get-only but mutable: it is created empty in the constructor and filled by callers, and each
    /// token is appended in list order. An empty list sends no tokens.
    /// </summary>
    public virtual IList<string> PaginationTokens { get; }

    /// <summary>
    /// Write-only to callers and read only by GetData.
    /// </summary>
    public virtual ChangePageAction Action { private get; set; }

    public override Exclusivity Exclusivity
    {
      get { return Exclusivity.None; }
    }

    public override string Path
    {
      get { return "GetPaginatedListPages"; }
    }

    public override SequentialType SequentialType
    {
      get { return SequentialType.NotSequential; }
    }

    public override IExtensible GetData()
    {
      var lRequest = new GetPaginatedListPagesRequest
                     {
                       session_token = Token,
                       action = ProtobufUtil.ToProtoPaginatedListPagesAction(Action),
                     };

      foreach (var paginationToken in PaginationTokens)
      {
        lRequest.pagination_token.Add(paginationToken);
      }

      return lRequest;
    }
  }
}

/*
 * Batches several metadata list queries into one unsequenced GetMetadataLists request. Each
 * QueryParam is converted by ProtobufUtil.ToProtoQuery and appended in enumeration order.
 */
using System.Collections.Generic;
using System.Net.Http;
using com.cyrodor.galaxie.api.proto;
using Communication.Galaxie.Request.Parameters;
using ProtoBuf;

namespace Communication.Galaxie.Request.Implementation
{
  internal class GetMetadataLists : BaseRequest
  {
    /// <summary>
    /// Enumerated once on each GetData call, so a lazy sequence runs again every time the request
    /// data is built.
    /// </summary>
    public virtual IEnumerable<QueryParam> Queries { private get; set; }

    public override Exclusivity Exclusivity
    {
      get { return Exclusivity.None; }
    }

    public override string Path
    {
      get { return "GetMetadataLists"; }
    }

    public override SequentialType SequentialType
    {
      get { return SequentialType.NotSequential; }
    }

    public override IExtensible GetData()
    {
      var lRequest = new GetMetadataListsRequest
                     {
                       session_token = Token,
                     };

      // A null Queries is allowed and sends the request with no queries.
      if (Queries != null)
      {
        foreach (var query in Queries)
        {
          lRequest.query.Add(ProtobufUtil.ToProtoQuery(query));
        }
      }

      return lRequest;
    }
  }
}

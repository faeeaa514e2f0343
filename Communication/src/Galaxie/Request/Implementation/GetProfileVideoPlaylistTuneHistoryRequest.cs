/*
 * Builds a paged request for the profile's video playlist tune history, asking for unique tunes
 * and filtering by the event types the caller adds to EventTypes. Paging comes from Option through
 * ProtobufUtil.ToProtoParam, and the event filter is attached to that converted param as its
 * request detail.
 */
using System.Collections.Generic;
using System.Net.Http;
using com.cyrodor.galaxie.api.proto;
using Communication.Galaxie.Model;
using Communication.Galaxie.Request.Parameters;
using ProtoBuf;

namespace Communication.Galaxie.Request.Implementation
{
  internal class GetProfileVideoPlaylistTuneHistoryRequest : BaseRequest
  {
    public GetProfileVideoPlaylistTuneHistoryRequest()
    {
      EventTypes = new List<HistoryItem.EventType>();
    }
    
    /// <summary>
    /// Created empty in the constructor and filled by callers. With no entries the filter list sent
    /// is empty.
    /// </summary>
    public virtual IList<HistoryItem.EventType> EventTypes { get; }

    public virtual PaginatedListOption Option { private get; set; }

    public override Exclusivity Exclusivity
    {
      get { return Exclusivity.None; }
    }

    public override string Path
    {
      get { return "GetProfileVideoPlaylistTuneHistory"; }
    }

    public override SequentialType SequentialType
    {
      get { return SequentialType.NotSequential; }
    }

    public override IExtensible GetData()
    {
      var lRequest =
          new com.cyrodor.galaxie.api.proto.GetProfileVideoPlaylistTuneHistoryRequest
          {
              session_token = Token,
              param = ProtobufUtil.ToProtoParam(Option),
              unique_tunes = true
          };
      
      var lRequestDetail = new GRequestDetail();
      
      foreach (var eventType in EventTypes)
      {
        lRequestDetail.event_type_filter.Add(ProtobufUtil.ToProtoEventType(eventType));
      }
  
      // Replaces any request_detail the converted param already held. It needs ToProtoParam to
      // return a non-null param, or this line throws.
      lRequest.param.request_detail = lRequestDetail;
      
      return lRequest;
    }
  }
}

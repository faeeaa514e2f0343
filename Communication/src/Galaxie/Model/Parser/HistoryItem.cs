/*
 * Builds a client HistoryItem from a server history entry: the event id is copied, the start time
 * is parsed only when present, and the event type is mapped through ProtobufUtil.
 */
namespace Communication.Galaxie.Model.Parser
{
    using System;
    using System.Globalization;
    using com.cyrodor.galaxie.api.proto;
    using Request;

    internal class HistoryItem
    {
        public virtual Model.HistoryItem Parse(GHistoryItem proto)
        {
            var serverResponse = new Model.HistoryItem {TuneEventDetailId = proto.tune_event_detail_unique_id};

            if (proto.start_timeSpecified)
            {
                // Invariant culture makes parsing independent of device locale; a string Convert
                // cannot parse throws FormatException.
                serverResponse.StartTime = Convert.ToDateTime(proto.start_time, CultureInfo.InvariantCulture);
            }

            serverResponse.Type = ProtobufUtil.ToGalaxieEventType(proto.event_type);

            return serverResponse;
        }
    }
}

/*
 * Turns a proto history item into the model HistoryItem by copying the event detail id, converting
 * the start time when present and mapping the event type.
 */
using System;
using System.Globalization;
using com.cyrodor.galaxie.api.proto;
using SyviRen.Communication.API.Model;
using SyviRen.Communication.Implementation.Request;

namespace SyviRen.Communication.Implementation.Parser
{
	internal class HistoryItem
	{
		public virtual API.Model.HistoryItem Parse(GHistoryItem proto)
		{
			var response = new API.Model.HistoryItem {
				TuneEventDetailId = proto.tune_event_detail_unique_id
			};

			if (proto.start_timeSpecified) {
				// The invariant culture keeps parsing independent of device locale; when the field
				// is absent, StartTime stays DateTime.MinValue.
				response.StartTime = Convert.ToDateTime(proto.start_time, CultureInfo.InvariantCulture);
			}

			response.Type = proto.event_type.ToGalaxieEventType();
			return response;
		}
	}
}

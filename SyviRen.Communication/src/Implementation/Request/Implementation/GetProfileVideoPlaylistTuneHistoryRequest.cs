/*
 * Requests the profile's video playlist tune history, paged and sorted by a PaginatedListOption
 * and filtered by event types. GetData first converts the option into the param block. It then
 * attaches a request detail that lists the event type filters. OnReset clears both the option and
 * the filters so the instance can be reused.
 */
using System;
using System.Collections.Generic;
using com.cyrodor.galaxie.api.proto;
using ProtoBuf;
using SyviRen.Communication.API;
using SyviRen.Communication.API.Model;
using SyviRen.Communication.API.Parameters;
using SyviRen.Communication.Implementation.Request.Parser;

namespace SyviRen.Communication.Implementation.Request.Implementation
{
	internal class GetProfileVideoPlaylistTuneHistoryRequest : BaseRequest
	{
        private static readonly Uri PATH = new Uri("GetProfileVideoPlaylistTuneHistory", UriKind.Relative);

		public GetProfileVideoPlaylistTuneHistoryRequest(IParserFactory parserFactory, IErrorParser errorParser)
            : base(parserFactory, errorParser)
		{
			RetryOn = Retry.All;
			// Created once with a private setter. Callers add filters to this list, and OnReset
			// clears it in place.
			EventTypes = new List<HistoryItem.EventType>();
		}

		/// <summary>
		/// Filter on event types.
		/// </summary>
		public virtual IList<HistoryItem.EventType> EventTypes { get; private set;  }

        /// <summary>
        /// Option about sort, filters and so on
        /// </summary>
        public virtual PaginatedListOption Option { private get; set; }

		public override Exclusivity GetExclusivity()
		{
			return Exclusivity.None;
		}

		public override RequestType GetRequestType()
		{
			return RequestType.GetProfileVideoPlaylistTuneHistory;
		}

		public override SequentialType GetSequentialType()
		{
			return SequentialType.NotSequential;
		}

		protected override IExtensible GetData()
		{
            var result = new com.cyrodor.galaxie.api.proto.GetProfileVideoPlaylistTuneHistoryRequest
            {
                session_token = Token,
                param = ProtobufUtil.ToProtoParam(Option)
            };
			// A fresh detail object is built on every call, even when EventTypes is empty.
			var requestDetail = new GRequestDetail();
			foreach (HistoryItem.EventType eventType in EventTypes)
			{
                requestDetail.event_type_filter.Add(ProtobufUtil.ToProtoEventType(eventType));
			}
			// Writes onto the param object returned by ToProtoParam, so that object must be
			// non-null. Any request_detail it already carried is replaced by the one built here.
			result.param.request_detail = requestDetail;
			return result;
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
			Option = default(PaginatedListOption);
			EventTypes.Clear();
		}
	}
}

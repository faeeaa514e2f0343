/*
 * Asks the server for several metadata lists in one call, one per QueryParam. GetData always sends
 * the session token and adds each query after converting it with ProtobufUtil. OnReset drops the
 * queries, and GetData accepts that null state.
 */
using System;
using System.Collections.Generic;
using com.cyrodor.galaxie.api.proto;
using ProtoBuf;
using SyviRen.Communication.API;
using SyviRen.Communication.API.Parameters;
using SyviRen.Communication.Implementation.Request.Parser;

namespace SyviRen.Communication.Implementation.Request.Implementation
{
    // Inherit from BaseRequest
    internal class GetMetadataLists : BaseRequest
    {
        private static readonly Uri PATH = new Uri ("GetMetadataLists", UriKind.Relative);

        public GetMetadataLists (IParserFactory parserFactory, IErrorParser errorParser) 
            : base (parserFactory, errorParser)
        {
            // Retry.All, so any failure kind is retried, not only communication errors.
            RetryOn = Retry.All;
        }

        // Properties
        public virtual IEnumerable<QueryParam> Queries { private get; set; }

        // Overrides
        public override Exclusivity GetExclusivity ()
        {
            return Exclusivity.None;
        }

        public override RequestType GetRequestType ()
        {
            return RequestType.GetMetadataLists;
        }

        public override SequentialType GetSequentialType ()
        {
            return SequentialType.NotSequential;
        }

        protected override IExtensible GetData ()
        {
            var result = new GetMetadataListsRequest
            {
                session_token = Token
            };

            // Queries may be null, and always is after OnReset. In that case the message carries
            // only the session token and no query entries.
            if (Queries != null)
            {
                // The sequence is enumerated on every GetData call, so a lazy sequence is
                // re-evaluated each time the request is built.
                foreach (var query in Queries)
                {
                    result.query.Add(ProtobufUtil.ToProtoQuery(query));
                }
            }

            return result;
        }

        protected override Uri GetPath ()
        {
            return PATH;
        }

        protected override bool IsSecurised ()
        {
            return false;
        }

        protected override void OnReset ()
        {
            Queries = null;
        }
    }
}

/*
 * Requests the structure of one page by its ID. GetData packs the ID with the session token into a
 * protobuf GetPageStructureRequest, and OnReset empties the ID.
 */
using System;
using com.cyrodor.galaxie.api.proto;
using ProtoBuf;
using SyviRen.Communication.API;
using SyviRen.Communication.Implementation.Request.Parser;

namespace SyviRen.Communication.Implementation.Request.Implementation
{
    // Inherit from BaseRequest
    internal class GetPageStructureRequest : BaseRequest
    {
        private static readonly Uri PATH = new Uri("GetPageStructure", UriKind.Relative);

        public GetPageStructureRequest(IParserFactory parserFactory, IErrorParser errorParser)
            : base(parserFactory, errorParser)
        {
            // Only communication errors trigger a retry.
            RetryOn = Retry.CommunicationError;
        }

        // Properties
        public virtual string PageID { private get; set; }

        // Overrides
        public override Exclusivity GetExclusivity()
        {
            return Exclusivity.None;
        }

        public override RequestType GetRequestType()
        {
            return RequestType.GetPageStructure;
        }

        public override SequentialType GetSequentialType()
        {
            return SequentialType.NotSequential;
        }

        protected override IExtensible GetData()
        {
            return new com.cyrodor.galaxie.api.proto.GetPageStructureRequest
            {
                session_token = Token,
                page_id = PageID
            };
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
            // Empty string, not null, so a reused request sends an empty page ID until a new one
            // is assigned.
            PageID = "";
        }
    }
}

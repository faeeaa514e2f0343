/*
 * Builds the request for one section of a page, identified by the page ID and the section ID.
 * GetData packs both IDs with the inherited session token into a protobuf GetItemSectionRequest.
 * OnReset blanks both IDs so the instance can be reused.
 */
using System;
using com.cyrodor.galaxie.api.proto;
using ProtoBuf;
using SyviRen.Communication.API;
using SyviRen.Communication.Implementation.Request.Parser;

namespace SyviRen.Communication.Implementation.Request.Implementation
{
    // Inherit from BaseRequest
    internal class GetItemSectionRequest : BaseRequest
    {
        private static readonly Uri PATH = new Uri("GetItemSection", UriKind.Relative);

        public GetItemSectionRequest(IParserFactory parserFactory, IErrorParser errorParser)
            : base(parserFactory, errorParser)
        {
            // Retries are limited to communication errors, unlike the requests in this set that
            // use Retry.All.
            RetryOn = Retry.CommunicationError;
        }

        // Properties
        public virtual string PageID { private get; set; }
        public virtual string SectionID { private get; set; }

        // Overrides
        public override Exclusivity GetExclusivity()
        {
            return Exclusivity.None;
        }

        public override RequestType GetRequestType()
        {
            return RequestType.GetItemSection;
        }

        public override SequentialType GetSequentialType()
        {
            return SequentialType.NotSequential;
        }

        protected override IExtensible GetData()
        {
            return new com.cyrodor.galaxie.api.proto.GetItemSectionRequest
            {
                session_token = Token,
                section_id = SectionID,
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
            // Empty strings rather than null, so a reused request sends empty IDs unless new ones
            // are assigned.
            PageID = "";
            SectionID = "";
        }
    }
}

/*
 * Asks for server information using an empty protobuf message, with no token and no parameters. It
 * is neither session dependent nor secured, so it can be sent with no session. It retries only on
 * communication errors and has nothing to reset.
 */
using System;
using com.cyrodor.galaxie.api.proto;
using ProtoBuf;
using SyviRen.Communication.API;
using SyviRen.Communication.Implementation.Request.Parser;

namespace SyviRen.Communication.Implementation.Request.Implementation
{
    // Inherit from BaseRequest
    internal class GetServerInfo : BaseRequest
    {
        private static readonly Uri PATH = new Uri("GetServerInfo", UriKind.Relative);

        // Constructors
        public GetServerInfo(IParserFactory parserFactory, IErrorParser errorParser)
            : base(parserFactory, errorParser)
        {
            RetryOn = Retry.CommunicationError;
        }

        // Overrides
        public override Exclusivity GetExclusivity()
        {
            return Exclusivity.None;
        }

        public override RequestType GetRequestType()
        {
            return RequestType.GetServerInfo;
        }

        public override SequentialType GetSequentialType()
        {
            return SequentialType.NotSequential;
        }

        /// <summary>
        /// False, matching the message, which carries no session token.
        /// </summary>
        public override bool IsSessionDependant()
        {
            return false;
        }

        protected override IExtensible GetData()
        {
            // No fields are set, so the body carries nothing beyond the message type.
            return new GetServerInfoRequest
            {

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
        }
    }
}

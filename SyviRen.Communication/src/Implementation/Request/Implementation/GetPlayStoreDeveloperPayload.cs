/*
 * Requests a Play Store developer payload, sending nothing but the session token. Unlike the plain
 * content requests here, it declares itself session dependent and secured. It has no settable
 * state, so OnReset has nothing to clear.
 */
using System;
using com.cyrodor.galaxie.api.proto;
using ProtoBuf;
using SyviRen.Communication.API;
using SyviRen.Communication.Implementation.Request.Parser;

namespace SyviRen.Communication.Implementation.Request.Implementation
{
    // Inherit from BaseRequest
    internal class GetPlayStoreDeveloperPayload : BaseRequest
    {
        private static readonly Uri PATH = new Uri("GetPlayStoreDeveloperPayload", UriKind.Relative);

        public GetPlayStoreDeveloperPayload(IParserFactory parserFactory, IErrorParser errorParser)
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
            return RequestType.GetPlayStoreDeveloperPayload;
        }

        public override SequentialType GetSequentialType()
        {
            return SequentialType.NotSequential;
        }

        /// <summary>
        /// True, because the body of this request is only the session token.
        /// </summary>
        public override bool IsSessionDependant()
        {
            return true;
        }

        protected override IExtensible GetData()
        {
            return new GetPlayStoreDeveloperPayloadRequest
            {
                session_token = Token
            };
        }

        protected override Uri GetPath()
        {
            return PATH;
        }

        /// <summary>
        /// Marked secured, like GetStoreAccount and the three guest upgrade requests.
        /// </summary>
        protected override bool IsSecurised()
        {
            return true;
        }

        /// <summary>
        /// Empty because the request has no fields of its own; the token comes from the base class.
        /// </summary>
        protected override void OnReset()
        {
        }
    }
}

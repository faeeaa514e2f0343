/*
 * Fetches the terms and conditions for the current session, sending only the session token. It is
 * session dependent and retried on any failure. GetTermsAndConditionsWithoutSession covers the
 * case where no session exists.
 */
using System;
using com.cyrodor.galaxie.api.proto;
using ProtoBuf;
using SyviRen.Communication.API;
using SyviRen.Communication.Implementation.Request.Parser;

namespace SyviRen.Communication.Implementation.Request.Implementation
{
    internal class GetTermsAndConditions : BaseRequest
    {
        private static readonly Uri PATH = new Uri("GetTermsAndConditions", UriKind.Relative);

        public GetTermsAndConditions(IParserFactory parserFactory, IErrorParser errorParser)
            : base(parserFactory, errorParser)
        {
            // Retry.All, unlike the sessionless variant, which retries only on communication
            // errors.
            RetryOn = Retry.All;
        }

        public override Exclusivity GetExclusivity()
        {
            return Exclusivity.None;
        }

        public override RequestType GetRequestType()
        {
            return RequestType.GetTermsAndConditions;
        }

        public override SequentialType GetSequentialType()
        {
            return SequentialType.NotSequential;
        }

        /// <summary>
        /// True, because the request body is only the token, so a session must exist.
        /// </summary>
        public override bool IsSessionDependant()
        {
            return true;
        }

        protected override IExtensible GetData()
        {
            return new GetTermsAndConditionsRequest
            {
                session_token = Token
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

        /// <summary>
        /// No fields of its own to clear.
        /// </summary>
        protected override void OnReset()
        {
        }
    }
}

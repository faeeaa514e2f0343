/*
 * Fetches the privacy policy for the current session, sending only the session token. It is
 * session dependent, is retried on any failure and has no state to reset.
 * GetPrivacyPolicyWithoutSession is the variant that works with no session.
 */
using System;
using com.cyrodor.galaxie.api.proto;
using ProtoBuf;
using SyviRen.Communication.API;
using SyviRen.Communication.Implementation.Request.Parser;

namespace SyviRen.Communication.Implementation.Request.Implementation
{
    internal class GetPrivacyPolicy : BaseRequest
    {
        private static readonly Uri PATH = new Uri("GetPrivacyPolicy", UriKind.Relative);

        public GetPrivacyPolicy(IParserFactory parserFactory, IErrorParser errorParser)
            : base(parserFactory, errorParser)
        {
            // Retry.All, whereas the sessionless variant retries only on communication errors.
            RetryOn = Retry.All;
        }

        // Overrides
        public override Exclusivity GetExclusivity()
        {
            return Exclusivity.None;
        }

        public override RequestType GetRequestType()
        {
            return RequestType.GetPrivacyPolicy;
        }

        public override SequentialType GetSequentialType()
        {
            return SequentialType.NotSequential;
        }

        /// <summary>
        /// True: a session must exist. Use the sessionless variant when there is none.
        /// </summary>
        public override bool IsSessionDependant()
        {
            return true;
        }

        protected override IExtensible GetData()
        {
            return new GetPrivacyPolicyRequest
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
        /// No fields of its own, so nothing to reset.
        /// </summary>
        protected override void OnReset()
        {
        }
    }
}

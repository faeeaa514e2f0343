/*
 * Fetches the privacy policy without a session, keyed by product name, language code and platform
 * instead of a token. GetData sends those three values, with the platform converted by
 * ProtobufUtil. OnReset blanks the two strings.
 */
using System;
using com.cyrodor.galaxie.api.proto;
using ProtoBuf;
using SyviRen.Communication.API;
using SyviRen.Communication.Implementation.Request.Parser;

namespace SyviRen.Communication.Implementation.Request.Implementation
{
    internal class GetPrivacyPolicyWithoutSession : BaseRequest
    {
        private static readonly Uri PATH = new Uri("GetPrivacyPolicyWithoutSession", UriKind.Relative);

        public GetPrivacyPolicyWithoutSession(IParserFactory parserFactory, IErrorParser errorParser)
            : base(parserFactory, errorParser)
        {
            RetryOn = Retry.CommunicationError;
        }

        public virtual string Language { private get; set; }

        public virtual PlatformType Platform { private get; set; }

        public virtual string Product { private get; set; }

        public override Exclusivity GetExclusivity()
        {
            return Exclusivity.None;
        }

        public override RequestType GetRequestType()
        {
            return RequestType.GetPrivacyPolicyWithoutSession;
        }

        public override SequentialType GetSequentialType()
        {
            return SequentialType.NotSequential;
        }

        /// <summary>
        /// False, because no session token is put into the message.
        /// </summary>
        public override bool IsSessionDependant()
        {
            return false;
        }

        protected override IExtensible GetData()
        {
            // No session_token is set here, unlike in GetPrivacyPolicy.
            return new GetPrivacyPolicyWithoutSessionRequest
            {
                product_name = Product,
                language_code = Language,
                platform = ProtobufUtil.ToProtoPlatform(Platform)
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
            // Only the strings are reset, and they become empty rather than null. Platform is not
            // touched, so it keeps the last value assigned.
            Language = string.Empty;
            Product = string.Empty;
        }
    }
}

/*
 * Fetches the terms and conditions without a session, identified by product name, language code
 * and platform. GetData sends those values with no token, converting the platform through
 * ProtobufUtil. OnReset blanks the two strings so the instance can be reused.
 */
using System;
using com.cyrodor.galaxie.api.proto;
using ProtoBuf;
using SyviRen.Communication.API;
using SyviRen.Communication.Implementation.Request.Parser;

namespace SyviRen.Communication.Implementation.Request.Implementation
{
    internal class GetTermsAndConditionsWithoutSession : BaseRequest
    {
        private static readonly Uri PATH = new Uri("GetTermsAndConditionsWithoutSession", UriKind.Relative);

        public GetTermsAndConditionsWithoutSession(IParserFactory parserFactory, IErrorParser errorParser)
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
            return RequestType.GetTermsAndConditionsWithoutSession;
        }

        public override SequentialType GetSequentialType()
        {
            return SequentialType.NotSequential;
        }

        /// <summary>
        /// False, since the message carries no session token.
        /// </summary>
        public override bool IsSessionDependant()
        {
            return false;
        }

        protected override IExtensible GetData()
        {
            // Uses the same three fields as the sessionless privacy policy request.
            return new GetTermsAndConditionsWithoutSessionRequest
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
            // Language and Product become empty strings, not null. Platform is not reset and keeps
            // its last value.
            Language = string.Empty;
            Product = string.Empty;
        }
    }
}
